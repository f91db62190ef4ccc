#!/usr/bin/env bash
# Uruchamia zastępniki z stubs/, jeśli jeszcze nie nasłuchują: SQL Server (SQL_PORT, domyślnie 1433,
# login SQL_LOGIN, domyślnie sa:Kursy2026, przykładowa baza Firma w SQL_DATA) i serwis NBP (NBP_PORT, domyślnie 8090).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
SQL_PORT=${SQL_PORT:-1433}
NBP_PORT=${NBP_PORT:-8090}
SQL_DATA=${SQL_DATA:-$root/.run/sqldata}
SQL_LOGIN=${SQL_LOGIN:-sa:Kursy2026}
bin=bin/Debug/net10.0
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
mkdir -p "$SQL_DATA"
if ! listening "$SQL_PORT"; then
  [ -f "$SQL_DATA/Firma.db" ] || dotnet "$root/stubs/SqlServer/$bin/SqlServer.dll" init --data "$SQL_DATA" --db Firma \
    "$root/src/AktualizatorKurs_wWalut/Schema.sql" "$root/stubs/SqlServer/sample.sql"
  nohup dotnet "$root/stubs/SqlServer/$bin/SqlServer.dll" --port "$SQL_PORT" --data "$SQL_DATA" --login "$SQL_LOGIN" > "$SQL_DATA/sqlserver.log" 2>&1 &
fi
if ! listening "$NBP_PORT"; then
  nohup dotnet "$root/stubs/Nbp/$bin/Nbp.dll" --port "$NBP_PORT" > "$SQL_DATA/nbp.log" 2>&1 &
fi
for _ in $(seq 100); do
  listening "$SQL_PORT" && listening "$NBP_PORT" && exit 0
  sleep 0.2
done
echo "Zastępniki nie wystartowały, zobacz $SQL_DATA/*.log" >&2
exit 1
