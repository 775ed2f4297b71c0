#!/usr/bin/env bash
# Builds and starts Virssa through start.sh on a free loopback port, drives it over HTTP,
# prints a line per check and a last line "N passed, N failed".
cd "$(dirname "$0")/.."
export PORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
log=$(mktemp) jar=$(mktemp) photo=$(mktemp --suffix=.png) db=src/App_Data/Database1.sqlite
./start.sh > $log 2>&1 &
trap 'kill %1; wait; rm -f $log $jar $photo' EXIT
B=http://127.0.0.1:$PORT
for i in $(seq 180); do curl -sf -o /dev/null $B/ && break; sleep 1; done
passed=0 failed=0
check() { if grep -qF -- "$2" <<< "$3"; then echo "ok   $1"; passed=$((passed + 1)); else echo "FAIL $1: no '$2' in: $3"; failed=$((failed + 1)); fi; }
go() { curl -s -b $jar -c $jar -w '\n%{http_code} %{redirect_url}' "$@"; }
ad() { go -F title=$1 -F description=d -F price=5 -F contactName=c -F email=e -F phone=p -F location=l -F address=a "${@:3}" $B/PostAd/$2; }
run=$$$RANDOM
printf "photo $run%60000s" > $photo

check "site starts, kernel creates controllers" "200" "$(go $B/Products/Product_Detail | tail -1)"
for page in Home/Index Home/Contact Home/Aboutus Home/Checkout Home/Report Home/AfterLoginAboutUs Home/afterLoginContact Registration/afterLoginIndex Registration/wrongUserorPass Registration/Register PostAd/Postad PostAd/AfterLoginPostAd Products/Products Products/AfterLoginProducts; do
    check "$page renders" "200" "$(go $B/$page | tail -1)"
done
check "an action that throws shows the Error view" "<h1>Error</h1>" "$(go $B/Products/userProducts)"

check "register" "302 $B/" "$(go -d "username=u$run&email=e&password=pw" $B/Registration/registerUser)"
check "the password is not stored as typed" "=0" "=$(sqlite3 $db "select count(*) from registerdUsers where username = 'u$run' and password = 'pw'")"
go -d "username=u$run&email=e&password=pw2" $B/Registration/registerUser > /dev/null
check "a taken name is not registered again" "=1" "=$(sqlite3 $db "select count(*) from registerdUsers where username = 'u$run'")"
check "CheckUserName knows the user" "true" "$(go $B/Registration/CheckUserName?UserName=u$run)"
check "CheckUserName: unknown name" "false" "$(go $B/Registration/CheckUserName?UserName=x$run)"
check "wrong password" "302 $B/Registration/wrongUserorPass" "$(go -d "username=u$run&password=no" $B/Registration/loginUser)"
check "right password" "302 $B/Registration/afterLoginIndex" "$(go -d "username=u$run&password=pw" $B/Registration/loginUser)"
check "afterLoginIndex greets the user" "Welcome u$run" "$(go $B/Registration/afterLoginIndex)"
check "log out" "302 $B/" "$(go $B/Registration/logout)"
check "logged out: my ads is an error" "<h1>Error</h1>" "$(go $B/Products/userProducts)"

check "post an ad" "302 $B/" "$(ad a$run postAd -F file=@$photo)"
path=$(go $B/Products/Products | grep "a$run," | grep -o '\\Files\\[^"]*')
check "the ad is listed with its photo" "$(basename $photo)" "$path"
check "the photo is served" "photo $run" "$(go $B${path//\\//})"
go -d "username=u$run&password=pw" $B/Registration/loginUser > /dev/null
check "post an ad logged in" "302 $B/Registration/afterLoginIndex" "$(ad b$run postAdAfterLogin -F file=@$photo)"
mine=$(go $B/Products/userProducts)
check "my ads lists it" "b$run, d, 5" "$mine"
check "my ads leaves out others' ads" "=0" "=$(grep -c "a$run," <<< "$mine")"
id=$(grep -o 'Edit/[0-9]*' <<< "$mine" | cut -d/ -f2)
aid=$(go $B/Products/ProductsAfterSearch?item=a$run | grep -o '"Id":[0-9]*' | cut -d: -f2)
check "edit of another's ad is refused" "403" "$(go -d "Id=$aid&photo=p&title=x$run&description=d&price=7&contactName=c&email=e&phone=p&location=l&address=a" $B/Products/Edit | tail -1)"
check "delete of another's ad is refused" "403" "$(go -X POST $B/Products/Delete/$aid | tail -1)"
check "and that ad stays as it was" "\"Id\":$aid,\"title\":\"a$run\"" "$(go $B/Products/ProductsAfterSearch?item=a$run)"
check "search by title" "\"Id\":$id,\"title\":\"b$run\"" "$(go $B/Products/ProductsAfterSearch?item=b$run)"
check "search, no match" "[]" "$(go $B/Products/ProductsAfterSearch?item=x$run)"
check "edit form" "value=\"b$run\"" "$(go $B/Products/Edit/$id)"
go -d "Id=$id&photo=p&title=c$run&description=d&price=7&contactName=c&email=e&phone=p&location=l&address=a" $B/Products/Edit > /dev/null
check "edit" "c$run, d, 7" "$(go $B/Products/userProducts)"
check "delete page" "c$run, d, 7" "$(go $B/Products/Delete/$id)"
check "delete" "302 $B/Products/userProducts" "$(go -X POST $B/Products/Delete/$id)"
check "deleted ad is gone" "=0" "=$( (go $B/Products/userProducts; go $B/Products/Products) | grep -c "c$run")"
check "its registerdAds row is gone" "=0" "=$(sqlite3 $db "select count(*) from registerdAds where adId = $id")"
check "an ad without photo is an error" "<h1>Error</h1>" "$(ad d$run postAd)"
check "an ad whose file is no image is an error" "<h1>Error</h1>" "$(ad t$run postAd -F "file=@$photo;filename=notes$run.txt")"
check "neither is stored, nor that file" "=0 0" "=$(sqlite3 $db "select count(*) from ads where title in ('d$run', 't$run')") $(ls src/Files | grep -c "notes$run")"

[ $passed -gt 0 ] || cat $log
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
