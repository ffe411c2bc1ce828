#!/usr/bin/env bash
# Starts the whole back end the way the site runs it; everything it starts ends with it (Ctrl-C).
source "$(dirname "${BASH_SOURCE[0]}")/common.sh"
source scripts/services.sh
need_packages mono-complete mariadb-server nginx mono-fastcgi-server4 python3-aiosmtpd

dotnet build Backend.csproj -nologo -v q >/dev/null
start_mariadb
start_standin SqlServer dotnet SqlServer.dll 1433 "SQL Server stand-in on 127.0.0.1:1433"
start_standin OrderService mono OrderServiceStandIn.exe 8731 "Order service stand-in on http://127.0.0.1:8731/OrderService"

# The mail receiver for the error reports (web/Web.config's ExternalSMTP_*): mails are printed to .run/mail.log.
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 >"$RUN/mail.log" 2>&1 &
PIDS+=($!)
wait_port 2525
echo "Mail receiver on 127.0.0.1:2525 (pid ${PIDS[-1]}), mails in .run/mail.log"

# The site: Mono's ASP.NET over FastCGI on 127.0.0.1:9000, behind nginx on 127.0.0.1:8080.
fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:9000 >"$RUN/fastcgi.log" 2>&1 &
PIDS+=($!)
wait_port 9000
cat >"$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/web;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf" &
PIDS+=($!)
wait_port 8080
echo "Site on http://127.0.0.1:8080/ (nginx pid ${PIDS[-1]}), e.g. http://127.0.0.1:8080/Default.aspx?PID=p1"
echo "Running; Ctrl-C stops everything."
wait
