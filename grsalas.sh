#!/bin/bash
# GRSalas: "./grsalas.sh start" compila y sirve el sitio hasta que se detiene;
# "./grsalas.sh test" lo sirve con la base de datos recién cargada y ejecuta las pruebas.
# Puerto de nginx: GRSALAS_PUERTO (8080 por defecto); fastcgi-mono-server4 escucha en el 9000.
set -e
cd "$(dirname "$0")"
RAIZ=$(pwd)
MODO=${1:-start}
PUERTO=${GRSALAS_PUERTO:-8080}
TRABAJO=$(mktemp -d)
PIDS=""
CLUSTER=$(pg_lsclusters -h | head -1 | awk '{print $1, $2}')

parar()
{
    [ -z "$PIDS" ] || kill $PIDS 2>/dev/null || true
    [ -z "$CLUSTER_INICIADO" ] || pg_ctlcluster $CLUSTER stop
    rm -rf "$TRABAJO"
}
trap parar EXIT

psql_postgres()
{
    runuser -u postgres -- psql -q -t -v ON_ERROR_STOP=1 "$@"
}

dotnet build src/GRSalas.csproj -nologo -v q

if ! pg_ctlcluster $CLUSTER status >/dev/null 2>&1; then
    pg_ctlcluster $CLUSTER start
    CLUSTER_INICIADO=1
fi
psql_postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'grsalas'" | grep -q 1 \
    || psql_postgres -c "CREATE ROLE grsalas LOGIN PASSWORD 'grsalas'"
[ "$MODO" != test ] || psql_postgres -c "DROP DATABASE IF EXISTS grsalas"
if ! psql_postgres -c "SELECT 1 FROM pg_database WHERE datname = 'grsalas'" | grep -q 1; then
    psql_postgres -c "CREATE DATABASE grsalas OWNER grsalas"
    PGPASSWORD=grsalas psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U grsalas -d grsalas -f db/grsalas.sql
fi

cat > "$TRABAJO/nginx.conf" <<EOF
daemon off;
user root;
pid $TRABAJO/nginx.pid;
error_log $TRABAJO/nginx.log;
events {}
http {
    access_log off;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$PUERTO;
        root $RAIZ/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
EOF
if [ "$MODO" = test ]; then
    exec 3>"$TRABAJO/grsalas.log"
else
    exec 3>&2
fi
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$RAIZ/src" /socket=tcp:127.0.0.1:9000 >&3 2>&3 &
PIDS="$!"
nginx -c "$TRABAJO/nginx.conf" -p "$TRABAJO" &
PIDS="$PIDS $!"
for i in $(seq 60); do
    curl -s -f -o /dev/null -A GRSalas "http://127.0.0.1:$PUERTO/Login.aspx" && break
    sleep 2
done

if [ "$MODO" = test ]; then
    ESTADO=0
    GRSALAS_URL="http://127.0.0.1:$PUERTO/" GRSALAS_LOG="$TRABAJO/grsalas.log" dotnet test tests/GRSalas.Tests.csproj -nologo || ESTADO=$?
    [ $ESTADO = 0 ] || tail -n 50 "$TRABAJO/grsalas.log"
    exit $ESTADO
fi
echo "GRSalas: http://127.0.0.1:$PUERTO/Login.aspx"
wait
