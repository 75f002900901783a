#!/usr/bin/env bash
# The site's start and test commands:
#   ./site.sh start   build, start the site and print its URL (stop it with ./site.sh stop)
#   ./site.sh test    build, start the site on a fresh database, run tests/, stop what it started
# Settings (environment): PORT (8080), FCGI_PORT (9000), PAYU_PORT (8085, the payment gateway stand-in stubs/payu,
# whose key and salt are src/Web.config's PayUKey and PayUSalt). The SQL Server stand-in (stubs/sqlserver) listens on
# the port of src/Web.config's connection string; its database is .run/site.db, made from database/schema.sql.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
SRC="$ROOT/src"
RUN="$ROOT/.run"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
PAYU_PORT=${PAYU_PORT:-8085}
export MONO_IOMAP=all

SQL_PORT=$(sed -n 's/.*Data Source=127\.0\.0\.1,\([0-9]*\).*/\1/p' "$SRC/Web.config")
setting() { sed -n "s/.*<add key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$SRC/Web.config"; }

build() {
    dotnet build "$SRC/CyleVio.csproj" -nologo -v q
    dotnet build "$ROOT/stubs/sqlserver" -c Release -nologo -v q
    dotnet build "$ROOT/stubs/payu" -c Release -nologo -v q
}

wait_port() { # port, what
    for _ in $(seq 1 120); do
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.5
    done
    echo "$2 did not start on port $1" >&2
    return 1
}

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    for p in "$RUN"/*.pid; do
        [ -f "$p" ] && { kill -- -"$(cat "$p")" 2>/dev/null || kill "$(cat "$p")" 2>/dev/null || true; }
        rm -f "$p"
    done
    return 0
}

start() {
    stop
    mkdir -p "$RUN"
    setsid dotnet "$ROOT/stubs/sqlserver/bin/Release/net10.0/sqlserver.dll" --port "$SQL_PORT" \
        --db "$RUN/site.db" --schema "$ROOT/database/schema.sql" >"$RUN/sqlserver.log" 2>&1 &
    echo $! >"$RUN/sqlserver.pid"
    wait_port "$SQL_PORT" "the SQL Server stand-in"
    setsid dotnet "$ROOT/stubs/payu/bin/Release/net10.0/payu.dll" --port "$PAYU_PORT" --key "$(setting PayUKey)" \
        --salt "$(setting PayUSalt)" >"$RUN/payu.log" 2>&1 &
    echo $! >"$RUN/payu.pid"
    wait_port "$PAYU_PORT" "the payment gateway stand-in"
    # This run's addresses, over Web.config's appSettings (its appSettings file attribute).
    mkdir -p "$SRC/App_Data"
    printf '<appSettings>\n  <add key="SiteURL" value="http://127.0.0.1:%s" />\n  <add key="PayUURL" value="http://127.0.0.1:%s/_payment" />\n</appSettings>\n' \
        "$PORT" "$PAYU_PORT" >"$SRC/App_Data/site.config"
    cd "$SRC"
    setsid fastcgi-mono-server4 --applications=/:"$SRC" --socket=tcp:127.0.0.1:"$FCGI_PORT" \
        >"$RUN/fastcgi.log" 2>&1 &
    echo $! >"$RUN/fastcgi.pid"
    cd "$ROOT"
    sed -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" nginx.conf >"$RUN/nginx.conf"
    nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log"
    wait_port "$FCGI_PORT" "fastcgi-mono-server4"
    wait_port "$PORT" "nginx"
    echo "site: http://127.0.0.1:$PORT/"
}

case "${1:-}" in
start)
    build
    start
    ;;
stop)
    stop
    ;;
test)
    build
    trap stop EXIT
    rm -f "$RUN"/site.db*
    start
    set +e
    SITE_URL="http://127.0.0.1:$PORT" PAYU_URL="http://127.0.0.1:$PAYU_PORT" dotnet test "$ROOT/tests" --logger "console;verbosity=normal" | tee "$RUN/test.log"
    rc=${PIPESTATUS[0]}
    set -e
    passed=$(sed -n 's/^ *Passed: *\([0-9]*\)$/\1/p' "$RUN/test.log" | tail -1)
    failed=$(sed -n 's/^ *Failed: *\([0-9]*\)$/\1/p' "$RUN/test.log" | tail -1)
    echo "tests: ${passed:-0} passed, ${failed:-0} failed"
    exit "$rc"
    ;;
*)
    echo "usage: $0 start|stop|test" >&2
    exit 2
    ;;
esac
