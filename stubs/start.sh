#!/bin/bash
# Starts the crane screen as a cab starts it, with the stand-ins of stubs/ in place of the plant:
# PostgreSQL with the sample crane, the stand-in plant in the foreground (it reads the commands,
# see stubs/Plant/Plant.cs) and `mono CLTS.exe AES` beside it. Quitting the plant stops the screen.
set -e
cd "$(dirname "$0")/.."

pg_ctlcluster 15 main start 2>/dev/null || true
if [ -f db/CLTS.sql ]; then
    pg() { runuser -u postgres -- psql -qtAc "$1"; }
    [ "$(pg "SELECT 1 FROM pg_roles WHERE rolname='clts'")" = 1 ] || pg "CREATE ROLE clts LOGIN PASSWORD 'clts'"
    [ "$(pg "SELECT 1 FROM pg_database WHERE datname='clts'")" = 1 ] || runuser -u postgres -- createdb -O clts clts
    for f in db/CLTS.sql stubs/plant.sql; do
        if [ -f $f ]; then PGPASSWORD=clts psql -q -h 127.0.0.1 -U clts -d clts -f $f; fi
    done
fi

dotnet build -nologo -v q -clp:ErrorsOnly CLTS.csproj
dotnet build -nologo -v q -clp:ErrorsOnly stubs/Plant/Plant.csproj
if [ -f stubs/native/build.sh ]; then
    bash stubs/native/build.sh
    export LD_LIBRARY_PATH="$PWD/stubs/native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
fi

x=""
[ -n "$DISPLAY" ] || x="xvfb-run -a"
(cd bin/Debug/net48 && MONO_IOMAP=all exec setsid $x mono CLTS.exe AES) &
screen=$!
trap 'kill -- -$screen 2>/dev/null || true' EXIT
mono stubs/Plant/bin/Debug/net48/Plant.exe
