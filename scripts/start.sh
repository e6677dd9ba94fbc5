#!/bin/bash
# Starts the program on 127.0.0.1:${MARS_PORT:-8080}: builds, starts MariaDB (scripts/db.sh), fastcgi-mono-server4
# (port ${MARS_FCGI_PORT:-9000}) with the web root Mars.WebAPI, and nginx; waits until a route answers.
# `scripts/start.sh stop` stops nginx, the fastcgi server and MariaDB. Logs under run/.
set -e; cd "$(dirname "$0")/.."
root=$PWD; run=$root/run; web=$root/Mars.WebAPI
port=${MARS_PORT:-8080}; fcgi=${MARS_FCGI_PORT:-9000}

stop() {
  [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s quit 2>/dev/null || true
  if [ -f "$run/fastcgi.pid" ]; then
    pid=$(cat "$run/fastcgi.pid"); kill "$pid" 2>/dev/null || true
    for i in $(seq 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
    rm -f "$run/fastcgi.pid"
  fi
  bash scripts/db.sh stop
}
if [ "$1" = stop ]; then stop; exit 0; fi

bash scripts/install.sh
dotnet build Mars.sln -nologo -v q
bash scripts/db.sh
mkdir -p "$run/tmp" "$run/nginx" "$web/App_Data/Mail" "$web/Images/MemberImage"
ln -sfn "$web/App_Data/Mail" /tmp/mars-mail   # Web.config's mail pickup folder

if ! [ -f "$run/fastcgi.pid" ] || ! kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null; then
  MONO_IOMAP=all TMPDIR="$run/tmp" nohup fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:$fcgi \
    /logfile="$run/fastcgi.log" /loglevels=Standard > "$run/fastcgi.out" 2>&1 &
  echo $! > "$run/fastcgi.pid"
fi
sed "s#@RUN@#$run#g; s#@PORT@#$port#g; s#@FCGI@#$fcgi#g" scripts/nginx.conf > "$run/nginx.conf"
[ -f "$run/nginx.pid" ] && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null || nginx -c "$run/nginx.conf"

url="http://127.0.0.1:$port/api/General/CheckCorrectCaptchaCode?captchaCode=1&digitCode=1"
for i in $(seq 120); do
  curl -sf "$url" >/dev/null && { echo "Listening on http://127.0.0.1:$port"; exit 0; }
  sleep 1
done
echo "The program did not answer on port $port; see $run/" >&2; exit 1
