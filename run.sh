#!/bin/bash
# Builds BP_V1 and its stand-ins and starts them, the site at http://127.0.0.1:8080/; stops them; runs the tests.
# Usage: ./run.sh start | stop | test | plc [address=value ...] | sqlserver [stop]
set -eo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/run
SAMPLE="1=215 2=180 3=350 4=120 5=260 6=240 7=210 9=40 10=300 23=256 32=256 33=1"

daemon() {
    local name=$1
    shift
    "$@" > "$RUN/$name.log" 2>&1 &
    echo $! > "$RUN/$name.pid"
}

halt() {
    local pid
    pid=$(cat "$RUN/$1.pid" 2>/dev/null) || return 0
    kill "$pid" 2>/dev/null || true
    # An ended process may stay a zombie (state Z) until it is reaped; it holds no port then.
    while [ "$(cut -d' ' -f3 "/proc/$pid/stat" 2>/dev/null || echo Z)" != Z ]; do sleep 0.05; done
    rm -f "$RUN/$1.pid"
}

await() {
    for _ in $(seq 150); do
        (echo > "/dev/tcp/127.0.0.1/$1") 2> /dev/null && return 0
        sleep 0.2
    done
    echo "nothing listens on port $1; see $RUN/*.log" >&2
    return 1
}

case "$1" in
start)
    "$0" stop
    mkdir -p "$RUN/C:"
    dotnet build -v q -nologo src/BP_V1.csproj
    modbus=$(pkg-config --cflags --libs libmodbus)
    gcc -shared -fPIC -o "$RUN/libModbusLibrary.so" stubs/modbus/ModbusLibrary.c $modbus
    gcc -o "$RUN/plc" stubs/modbus/plc.c $modbus
    [ -f src/App_Data/aspnetdb.sqlite ] || sqlite3 src/App_Data/aspnetdb.sqlite < src/App_Data/aspnetdb.sql
    # Global reads C:/SP_V1.txt from the server's working folder: the connection string, then the PLC's address.
    printf '%s\r\n127.0.0.1\r\n' "$(sed -n 's/.*connectionString="\([^"]*\)".*/\1/p' src/ConectionString.config)" > "$RUN/C:/SP_V1.txt"
    "$0" sqlserver
    "$0" plc $SAMPLE
    cd "$RUN"
    LANG=C.UTF-8 LD_LIBRARY_PATH=$RUN daemon fastcgi fastcgi-mono-server4 "/applications=/:$ROOT/src/" /socket=tcp:127.0.0.1:9000
    cat > nginx.conf <<CONF
daemon off;
pid nginx.pid;
error_log nginx-error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        location / {
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
    daemon nginx nginx -p "$RUN" -c "$RUN/nginx.conf"
    await 9000
    await 8080
    echo "BP_V1 runs at http://127.0.0.1:8080/; ./run.sh stop stops it"
    ;;
stop)
    for name in nginx fastcgi plc sqlserver; do halt $name; done
    ;;
sqlserver)
    halt sqlserver
    [ "$2" = stop ] && exit
    daemon sqlserver python3 stubs/sqlserver/sqlserver.py "$RUN/SP_V1.db" src/App_Data/SP_V1.sql
    await 1433
    ;;
plc)
    halt plc
    daemon plc "$RUN/plc" "${@:2}"
    await 502
    ;;
test)
    trap '"$0" stop' EXIT
    "$0" start
    dotnet test tests | tee "$RUN/test.log"
    sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' "$RUN/test.log"
    ;;
*)
    sed -n 3p "$0"
    exit 2
    ;;
esac
