#!/usr/bin/env bash
# Uruchamia aktualizator pod Mono z zastępnikami SQL Server i NBP z stubs/:
#   ./start.sh                      menu główne
#   ./start.sh InstanceNumber=N     uruchomienie zaplanowane dla instancji N
# Bez zmiennej DISPLAY okna otwiera na wirtualnym ekranie Xvfb.
set -e
root=$(cd "$(dirname "$0")" && pwd)
exe=$root/src/AktualizatorKurs_wWalut/bin/Debug/net48/AktualizatorKursowWalut.exe
[ -f "$exe" ] || dotnet build "$root/AktualizatorKursowWalut.sln"
bash "$root/stubs/start.sh"
# Adres tabeli NBP w zbudowanym App.config wskazuje na zastępnik; śledzony App.config zostaje bez zmian
sed -i "s#key=\"NbpTabelaA\" value=\"[^\"]*\"#key=\"NbpTabelaA\" value=\"http://127.0.0.1:${NBP_PORT:-8090}/api/exchangerates/tables/A/?format=xml\"#" "$exe.config"
# Środowisko Mono jako proces o nazwie programu, tak jak AktualizatorKursowWalut.exe pod Windows:
# po tej nazwie Program.Main rozpoznaje drugi uruchomiony egzemplarz
launcher=$(dirname "$exe")/AktualizatorKursowWalut
[ -x "$launcher" ] || cp "$(readlink -f "$(command -v mono)")" "$launcher"
cd "$(dirname "$exe")"
if [ -n "$DISPLAY" ]; then
  exec "$launcher" "$exe" "$@"
else
  exec xvfb-run -a "$launcher" "$exe" "$@"
fi
