#!/bin/bash
# Starts the site as start.sh does, asks GetDWG.aspx for files, then stops it.
cd "$(dirname "$0")"; passed=0; failed=0; url=http://127.0.0.1:8080/GetDWG.aspx
head -c 5000 /dev/urandom > t.dwg
setsid ./start.sh & trap "kill -- -$!; rm -f t.dwg got" EXIT
for i in {1..120}; do curl -sfo /dev/null $url && break; sleep 1; done
check() {
  result=$(curl -s -o got -w "%{http_code} %{content_type}" "$url$2")
  [[ $result == $3 ]] && { [ -z "$4" ] || cmp -s "$4" got; } && ((++passed)) || { ((++failed)); echo "FAIL: $1: $result"; }
}
check "file by name, byte for byte" "?name=t.dwg" "200 application/octet-stream" t.dwg
check "no name gives Test.dwg" "" "200 application/octet-stream" Test.dwg
check "name outside the site gives 404" "?name=../nginx.conf" "404*"
check "file that is not a drawing gives 404" "?name=nginx.conf" "404*"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
