/*
 * Sends a .dwg file named by the "name" query parameter from the application's base directory as a
 * raw byte download, and answers 404 when the resolved path falls outside that directory or lacks
 * the .dwg extension.
 */
using System;
using System.Web;
using System.IO;

namespace WebGetDWG
{
    public class GetDWG : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string param_name = Request.QueryString["name"];
            // A missing or empty parameter falls back to Test.dwg in the base directory.
            if (param_name == "" || param_name == null)
                param_name = "Test.dwg";

            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // GetFullPath collapses segments such as "..", so a name like "../x.dwg" resolves
            // above baseDir and fails the StartsWith check below.
            string strName = Path.GetFullPath(baseDir + param_name);
            if (!strName.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)
                || !strName.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
            {
                Response.StatusCode = 404;
                Response.End();
                return;
            }
            //参数：文件的绝对路径+文件名，如果文件存在，就返回文件的字节流，注意是byte[]类型
            byte[] dwgbytes = File.ReadAllBytes(strName);

            Response.AddHeader("content-type", "application/octet-stream");
            // The length is the byte count of the whole file, matching what BinaryWrite sends.
            Response.AddHeader("content-length", dwgbytes.Length.ToString());

            //输出流写入文件数据，其实Response有很多种写入方法，比如Response.Write(string s)：直接写入字符串；
            //Response.WriteFile(string FileName)：直接写入文件，等等方法，但是本程序中涉及到的是字节流，所以采用这个方法

            Response.BinaryWrite(dwgbytes);
            Response.Flush();
            Response.End();
            Response.Clear();
        }
    }
}
