#!/usr/bin/env bash
# Builds the site, serves a fresh copy of it with a fresh database on loopback ports, checks every job
# through it with curl, and stops what it started. Last line: "N passed, N failed".
cd "$(dirname "$0")/.."
dotnet build src -c Release -v q -nologo > /dev/null || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
work=$(mktemp -d)
site=$work/site
cp -r src "$site"
rm -rf "$site/App_Data/calririxdb.sqlite" "$site/App_Data/logs" "$site"/images/*
SITE=$site PORT=18080 FCGI_PORT=18081 NOBUILD=1 ./start.sh > "$work/server.log" 2>&1 &
server=$!
trap 'kill $server; wait $server; rm -rf "$work"' EXIT
B=http://127.0.0.1:18080
for i in $(seq 60); do curl -sf -o /dev/null $B/ && break; sleep 1; done

pass=0 fail=0 skipped=0
check() { if (eval "$2"); then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1"; fi; }
# the database's native library is built for x86-64 only: elsewhere the data checks are skipped
data() { if [ "$(uname -m)" = x86_64 ]; then check "$@"; else skipped=$((skipped + 1)); echo "SKIPPED: $1"; fi; }
get() { curl -s "${@:2}" "$B$1"; }
# where a request sends the browser
goes() { curl -s -o /dev/null -w '%{redirect_url}' "$@" | sed "s#^$B##"; }
rows() { grep -c '<tr><td>'; }
db() { sqlite3 "$site/App_Data/calririxdb.sqlite" "$1"; }
# each account keeps its login cookie in its own file
as() { echo "-b $work/$1 -c $work/$1"; }
register() { goes $(as $1) -d Name=$1 -d Email=$1@example.org -d Password=$2 $B/Login/register; }

check "home page" "get / | grep -q 'href=\"/Products/Products\"'"
data "controllers from Ninject read the database" "[ \"\$(get '/Login/CheckUserName?uName=someone')\" = '\"UserName available!\"' ]"
data "registration and user name check" "get '/Login/CheckUserName?uName=bob' | grep -q 'available' && [ \"\$(register bob pw)\" = /Customer ] && [ \"\$(register admin root)\" = /Customer ] && [ \"\$(register ann pw)\" = /Customer ] && [ \"\$(get '/Login/CheckUserName?uName=bob')\" = '\"UserName already registered bob\"' ] && [ -z \"\$(register admin mine)\" ] && [ \"\$(db \"SELECT count(*) FROM Customers WHERE Name = 'admin' OR Password = 'pw'\")\" = 1 ]"
db "INSERT INTO Products (Name, Price, Color, Quantity, image) VALUES ('Pen', 3, 'red', 5, '/images/pen.png'), ('Ink', 4, 'blue', 7, '/images/ink.png')"
data "getPrice of a product" "get '/Home/getPrice?id=Ink' | grep -q '^\[{.*\"PId\":2,\"Name\":\"Ink\",\"Price\":4,[^{]*}\]$'"
data "getPrice of no product" "[ \"\$(get '/Home/getPrice?id=None')\" = '[]' ]"
data "an action's exception is logged" "[ \"\$(curl -s -o /dev/null -w '%{http_code}' $(as bob) $B/Customer/addtocart/999)\" = 500 ] && grep -q 'NullReferenceException' '$site'/App_Data/logs/*.log"

check "about and FAQs" "get /Home/About | grep -q '<h2>About' && get /Home/Faqs | grep -q '<h2>FAQs'"
check "contact form" "get /Home/Contact | grep -q 'action=\"/Home/SubmitResponse\"' && get /Home/Contact | grep -q 'name=\"Email\"'"
check "contact sent" "[ \"\$(goes -d Name=Ann -d Email=ann@example.org $B/Home/SubmitResponse)\" = /Home/Index ]"
check "contact incomplete" "[ \"\$(goes -d Name=Ann -d Email= $B/Home/SubmitResponse)\" = /Home/Contact ]"
data "product lists" "for u in /Home/ServerAction /Products/ServerAction /Products/Products; do get \$u | grep -q '<td>Pen</td><td>3</td><td>red</td><td>5</td>' && get \$u | grep -q '<td>Ink</td>' || exit 1; done"
data "product look-up by name" "get '/Home/CheckUserName?uName=Pen' | grep -q '\"Name\":\"Pen\"'"

head -c 200000 /dev/urandom > "$work/lamp.png"
head -c 210000 /dev/urandom > "$work/desk.png"
create() { goes $(as admin) -F Name=$1 -F Price=$2 -F Color=white -F Quantity=1 -F image=@"$work/$3" $B/Admin/Create; }
echo "<p>page</p>" > "$work/page.html"
data "admin pages are the admin's alone" "for a in '' '$(as bob)'; do [ \"\$(goes \$a $B/Admin/Index)\" = '/Login/login?ReturnUrl=%2fAdmin%2fIndex' ] || exit 1; done"
data "admin creates with upload" "[ \"\$(create Lamp 20 lamp.png)\" = /Admin ] && [ \"\$(create Desk 90 desk.png)\" = /Admin ] && cmp -s '$work/lamp.png' '$site/images/lamp.png' && cmp -s '$work/desk.png' '$site/images/desk.png' && [ \"\$(db 'SELECT image FROM Products WHERE PId = 3')\" = /images/lamp.png ] && get /Admin/Index $(as admin) | grep -q 'href=\"/Admin/Details?pId=4\"' && [ -z \"\$(create Page 1 page.html)\" ] && [ ! -e '$site/images/page.html' ] && [ \"\$(db 'SELECT count(*) FROM Products')\" = 4 ]"
data "admin details" "get '/Admin/Details?pId=3' $(as admin) | grep -q '<h2>Lamp' && [ \"\$(curl -s -o /dev/null -w '%{http_code}' $(as admin) '$B/Admin/Details?pId=99')\" = 404 ]"
data "admin edit" "get '/Admin/Edit?pId=3' $(as admin) | grep -q 'name=\"Price\" type=\"text\" value=\"20\"' && [ \"\$(goes $(as admin) -d PId=3 -d image=/images/lamp.png -d Name=Lamp -d Price=25 -d Color=white -d Quantity=1 '$B/Admin/Edit?pId=3')\" = /Admin ] && [ \"\$(db 'SELECT Price, image FROM Products WHERE PId = 3')\" = '25.0|/images/lamp.png' ]"
data "admin delete" "get '/Admin/Delete?pId=4' $(as admin) | grep -q 'Delete Desk' && [ \"\$(goes $(as admin) -d PId=4 '$B/Admin/Delete?pId=4')\" = /Admin ] && [ \"\$(db 'SELECT Name FROM Products WHERE PId > 2')\" = Lamp ]"

data "catalogue" "get /Customer/Index | grep -q 'href=\"/Customer/addtocart/2\"'"
data "add to cart" "for id in 1 1 2; do [ \"\$(goes $(as bob) $B/Customer/addtocart/\$id)\" = /customer/ViewCart ] || exit 1; done && goes $(as ann) $B/Customer/addtocart/2 > /dev/null"
data "cart with total" "[ \"\$(get /Customer/ViewCart $(as bob) | rows)\" = 3 ] && get /Customer/ViewCart $(as bob) | grep -q '<span id=\"total\">10</span>'"
data "checkout empties the customer's cart alone" "curl -s -X POST $(as bob) $B/Customer/CheckOut | grep -q '<span id=\"paid\">10</span>' && [ \"\$(get /Customer/ViewCart $(as bob) | rows)\" = 0 ] && [ \"\$(get /Customer/ViewCart $(as ann) | rows)\" = 1 ]"

check "login and registration forms" "get /Login/login | grep -q 'action=\"/Login/login\"' && get /Login/login | grep -q 'action=\"/Login/register\"'"
data "login" "[ \"\$(goes -d Name=bob -d Password=pw $B/Login/login)\" = /customer ] && [ \"\$(goes $(as login) -d Name=admin -d Password=root $B/Login/login)\" = /admin ] && get /Admin/Index $(as login) | grep -q 'Lamp' && curl -s -d Name=bob -d Password=bad $B/Login/login | grep -q 'name=\"Name\" type=\"text\" value=\"bob\"'"

[ $fail = 0 ] || tail -20 "$work/server.log"
echo "$pass passed, $fail failed, $skipped skipped"
[ $fail = 0 ]
