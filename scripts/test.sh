#!/usr/bin/env bash
# Installs what is missing (Mono, MariaDB, Xvfb), starts the database,
# builds everything and runs all tests on a virtual X display.
set -eu
top=$(cd "$(dirname "$0")/.." && pwd)
missing=
command -v mono >/dev/null 2>&1 || missing="$missing mono-complete"
command -v xvfb-run >/dev/null 2>&1 || missing="$missing xvfb xauth"
command -v mariadbd >/dev/null 2>&1 || [ -x /usr/sbin/mariadbd ] || missing="$missing mariadb-server"
if [ -n "$missing" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
bash "$top/scripts/database.sh" --fresh-test
# PMSMessage.SendMail's mail host is served by the tests' SMTP server on this machine.
grep -q "mail.clinicsoft.example" /etc/hosts || echo "127.0.0.1 mail.clinicsoft.example" >> /etc/hosts
dotnet build "$top/PMS.slnx" -nologo -v q
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test "$top/tests/PMS.Tests/PMS.Tests.csproj" --no-build -nologo "$@"
