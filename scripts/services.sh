# Shared by scripts/test.sh and scripts/start.sh: starts the services, each ended when the script ends.
PIDS=()
trap 'kill "${PIDS[@]}" 2>/dev/null; wait 2>/dev/null' EXIT
trap 'exit 130' INT TERM

wait_port() {
  for _ in $(seq 1 120); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.5
  done
  echo "nothing listens on 127.0.0.1:$1" >&2
  return 1
}

# MariaDB on 127.0.0.1:3306, its data in .run/mysql, database `backend` loaded anew from db/schema.sql.
start_mariadb() {
  need_packages mariadb-server
  if [[ ! -d $RUN/mysql/mysql ]]; then
    mariadb-install-db --user=root --datadir="$RUN/mysql" --auth-root-authentication-method=socket >/dev/null
  fi
  mariadbd --user=root --datadir="$RUN/mysql" --socket="$RUN/mysql.sock" --pid-file="$RUN/mysql.pid" \
    --bind-address=127.0.0.1 --port=3306 --skip-log-error >"$RUN/mariadb.log" 2>&1 &
  PIDS+=($!)
  wait_port 3306
  mariadb --socket="$RUN/mysql.sock" -uroot < db/schema.sql
  mariadb --socket="$RUN/mysql.sock" -uroot -e "
    CREATE USER IF NOT EXISTS 'backend'@'%' IDENTIFIED BY 'backend';
    CREATE USER IF NOT EXISTS 'backend'@'localhost' IDENTIFIED BY 'backend';
    GRANT ALL ON backend.* TO 'backend'@'%';
    GRANT ALL ON backend.* TO 'backend'@'localhost';"
  echo "MariaDB on 127.0.0.1:3306 (pid ${PIDS[-1]})"
}

# The SQL Server stand-in on 127.0.0.1:1433.
start_sqlserver() {
  dotnet build stubs/SqlServer -nologo -v q -o "$RUN/sqlserver" >/dev/null
  dotnet "$RUN/sqlserver/SqlServer.dll" >"$RUN/sqlserver.log" 2>&1 &
  PIDS+=($!)
  wait_port 1433
  echo "SQL Server stand-in on 127.0.0.1:1433 (pid ${PIDS[-1]})"
}

# The order service stand-in on 127.0.0.1:8731.
start_orderservice() {
  dotnet build stubs/OrderService -nologo -v q -o "$RUN/orderservice" >/dev/null
  mono "$RUN/orderservice/OrderServiceStandIn.exe" >"$RUN/orderservice.log" 2>&1 &
  PIDS+=($!)
  wait_port 8731
  echo "Order service stand-in on http://127.0.0.1:8731/OrderService (pid ${PIDS[-1]})"
}
