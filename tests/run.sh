#!/usr/bin/env bash
# Buduje całe rozwiązanie i uruchamia testy: zastępniki SQL Server (port 14339, baza Firma w katalogu
# tymczasowym) i NBP (port 18099), rejestr Mono w tymczasowym HOME, okna na Xvfb.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/AktualizatorKursowWalut.sln"
tmp=$(mktemp -d)
export SQL_PORT=14339 NBP_PORT=18099 SQL_DATA=$tmp/sqldata
trap 'pkill -f "SqlServer.dll --port $SQL_PORT" || true; pkill -f "Nbp.dll --port $NBP_PORT" || true; rm -rf "$tmp"' EXIT
bash "$root/stubs/start.sh"
# Program uruchamiany w testach startuje tak jak w start.sh: przez Mono pod nazwą programu
cp "$(readlink -f "$(command -v mono)")" "$root/tests/AktualizatorKursowWalut.Tests/bin/Debug/net48/AktualizatorKursowWalut"
HOME=$tmp xvfb-run -a dotnet test "$root/tests/AktualizatorKursowWalut.Tests" --no-build "$@"
