#!/usr/bin/env bash
# Builds everything and runs the tests under Mono: bash test.sh [TestClass ...]
# Each test class runs in its own process (Mono's Windows Forms keeps state between windows); a class whose
# process dies of a signal or hangs before its runner reports, or that fails (window timing under Xvfb), is run once
# more, and the second run counts.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# A registry of the tests' own (Mono keeps it under MONO_REGISTRY_PATH), holding the program's key as its
# installation leaves it, so that the machine's registry neither changes nor matters.
export MONO_REGISTRY_PATH="$(mktemp -d)"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/veltenor/doc-to-help"
dotnet build D2H.sln -c Release -nologo -v:q -clp:ErrorsOnly || exit 1
classes=("$@")
[ ${#classes[@]} -gt 0 ] || classes=($(sed -n 's/^\s*public class \([A-Za-z0-9]*Tests\)\b.*/\1/p' tests/D2H.Tests/*.cs | sort -u))
cd bin/Release
log=$(mktemp)
passed=0; failed=0; skipped=0; rc=0
for class in "${classes[@]}"; do
  for try in 1 2; do
    # A temp folder of the class's own: the main program's IPC sockets live there, apart from other runs' windows.
    TMPDIR="$(mktemp -d)" timeout 600 xvfb-run -a mono xunit/xunit.console.exe D2H.Tests.dll -parallel none -noappdomain -class "D2H.Tests.$class" > "$log" 2>&1
    code=$?
    summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -1)
    [ -n "$summary" ] && echo "$summary" | grep -q 'Errors: 0, Failed: 0' && break
    [ -n "$summary" ] && [ $try = 2 ] && break
    echo "$class: $([ -n "$summary" ] && echo "$summary" || echo "the runner ended without a summary (exit $code)")$([ $try = 1 ] && echo ', running it again')"
  done
  grep -E '\[FAIL\]|^\s+(Assert|System\.)|^\s+at D2H' "$log" | head -40
  if [ -z "$summary" ]; then
    tail -20 "$log"; failed=$((failed + 1)); rc=1; continue
  fi
  read -r total errors fails skips < <(echo "$summary" | tr -cd '0-9 ' | tr -s ' ')
  echo "$class: $summary"
  passed=$((passed + total - errors - fails - skips)); failed=$((failed + errors + fails)); skipped=$((skipped + skips))
  [ $((errors + fails)) -eq 0 ] || rc=1
done
echo "tests: $passed passed, $failed failed, $skipped skipped"
exit $rc
