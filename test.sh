#!/usr/bin/env bash
# Builds everything and runs the tests under Mono: bash test.sh [xunit console options, e.g. -class Name]
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# A registry of the tests' own (Mono keeps it under MONO_REGISTRY_PATH), holding the program's key as its
# installation leaves it, so that the machine's registry neither changes nor matters.
export MONO_REGISTRY_PATH="$(mktemp -d)"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/veltenor/doc-to-help"
dotnet build D2H.sln -c Release -nologo -v:q
cd bin/Release
set +e
xvfb-run -a mono xunit/xunit.console.exe D2H.Tests.dll -parallel none -noappdomain "$@" | tee /tmp/d2h-tests.log
rc=${PIPESTATUS[0]}
set -e
# The closing line: "tests: N passed, N failed, N skipped".
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/d2h-tests.log | tail -1 |
  awk -F'[:,] *' '{ printf "tests: %d passed, %d failed, %d skipped\n", $2-$4-$6-$8, $4+$6, $8 }'
exit $rc
