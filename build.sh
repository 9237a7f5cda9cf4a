#!/bin/bash
# Builds every part and runs the tests under Mono (window tests need an X display: Xvfb when none is set).
# -noshadow: native stand-ins (stubs/win32) are found beside the test assemblies, not in a shadow copy.
set -e
cd "$(dirname "$0")"
mkdir -p stubs/win32/bin
gcc -shared -fPIC -O2 -o stubs/win32/bin/libquabevexwin32.so stubs/win32/win32.c
dotnet build QuabeVex.sln -nologo -v q
# the SQL assistant's sample database and its ODBC data source (starts PostgreSQL)
db/setup.sh
mono stubs/Setup/bin/Debug/net48/Setup.exe "$PWD/toolchain"
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/tests.dll -noshadow "$@"
fi
exec mono "$RUNNER" tests/bin/Debug/net48/tests.dll -noshadow "$@"
