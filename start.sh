#!/usr/bin/env bash
# 启动整个网站:stubs/ 里的 SQL Server 替身(载入 src/App_Data/schema.sql)、mono-fastcgi-server4 上的 ASP.NET 与 127.0.0.1 上的 nginx。
# bash start.sh 先编译;bash start.sh --no-build 直接用已编译的 src/bin/site.dll。Ctrl+C 全部停止。
set -e
cd "$(dirname "$0")"
[ "$1" = "--no-build" ] || dotnet build src/site.csproj
run=$(mktemp -d)
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:8080;
        root $PWD/src;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
trap 'kill $(jobs -p) 2>/dev/null' EXIT
python3 stubs/sqlserver.py 14330 src/App_Data/schema.sql &
# MyUpload 以 SavePath + "\\" + 文件名 保存,MONO_IOMAP=all 让反斜杠当作目录分隔符
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 &
nginx -c "$run/nginx.conf" &
echo "网站: http://127.0.0.1:8080/calnetra/Default.aspx"
wait
