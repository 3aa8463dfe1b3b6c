#!/usr/bin/env bash
# Builds everything and runs the tests under Mono: bash test.sh [xunit console options, e.g. -class Name]
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build D2H.sln -c Release -nologo -v:q
cd bin/Release
xvfb-run -a mono xunit/xunit.console.exe D2H.Tests.dll -parallel none -noappdomain "$@"
