#!/bin/bash
# Starts the site as start.sh does, asks GetDWG.aspx for files, then stops it.
cd "$(dirname "$0")"; p=0; f=0; u=http://127.0.0.1:8080/GetDWG.aspx
head -c 5000 /dev/urandom > t.dwg
setsid ./start.sh & trap "kill -- -$!; rm -f t.dwg got" EXIT
for i in {1..120}; do curl -sfo /dev/null $u && break; sleep 1; done
t() {
  r=$(curl -s -o got -w "%{http_code} %{content_type}" "$u$2")
  [[ $r == $3 ]] && { [ -z "$4" ] || cmp -s "$4" got; } && ((++p)) || { ((++f)); echo "FAIL: $1: $r"; }
}
t "file by name, byte for byte" "?name=t.dwg" "200 application/octet-stream" t.dwg
t "no name gives Test.dwg" "" "200 application/octet-stream" Test.dwg
t "name outside the site gives 404" "?name=../nginx.conf" "404*"
t "file that is not a drawing gives 404" "?name=nginx.conf" "404*"
echo "$p passed, $f failed"
[ $f = 0 ]
