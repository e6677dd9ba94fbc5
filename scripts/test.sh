#!/bin/bash
# Builds the solution, starts MariaDB with a fresh schema (scripts/db.sh) and runs the xunit tests under Mono.
set -e; cd "$(dirname "$0")/.."
export MONO_IOMAP=all TMPDIR="${TMPDIR:-/tmp}"
dotnet build Mars.sln -nologo -v q
bash scripts/db.sh
mkdir -p Mars.WebAPI/App_Data/Mail && ln -sfn "$PWD/Mars.WebAPI/App_Data/Mail" /tmp/mars-mail   # the mail pickup folder
cd tests/Mars.Tests/bin/Debug/net48
mono runner/xunit.console.exe Mars.Tests.dll -noshadow -parallel none
