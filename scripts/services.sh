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

# A stand-in: stubs/PROJECT built into .run/PROJECT, PROGRAM run by RUNNER, ready once PORT answers.
start_standin() {
  local project=$1 runner=$2 program=$3 port=$4 what=$5
  dotnet build "stubs/$project" -nologo -v q -o "$RUN/$project" >/dev/null
  $runner "$RUN/$project/$program" >"$RUN/$project.log" 2>&1 &
  PIDS+=($!)
  wait_port "$port"
  echo "$what (pid ${PIDS[-1]})"
}
