#!/usr/bin/env bash
# Starts PMS: the database first, then the program under Mono on the current DISPLAY.
set -eu
top=$(cd "$(dirname "$0")/.." && pwd)
bash "$top/scripts/database.sh"
dotnet build "$top/PMS/PMS.csproj" -v q -nologo >/dev/null
cd "$top/PMS/bin/Debug"
MONO_IOMAP=all exec mono PMS.exe "$@"
