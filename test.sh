#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (the README's test command).
# Each test class runs in a runner process of its own, with a home, temp folder and task store of its
# own: the window program's statics, the registry, settings and trial records must not carry over.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Security.sln -nologo -v:q || exit 1
RUNNER="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
classes=$(grep -ho 'public \(sealed \)\?class [A-Za-z]*Tests\b' tests/*.cs | awk '{print $NF}' | sort)
cd build
# The runner is copied to build/ and runs the tests in its own domain. With a test domain of their own, its
# unload can hang under Mono: a thread that fails while the unload aborts it makes the runner exit meanwhile.
cp "$RUNNER" "$(dirname "$RUNNER")"/xunit.runner.*.dll .
passed=0; failed=0; skipped=0
for class in $classes; do
  out=$(export TMPDIR="$(mktemp -d)" HOME="$(mktemp -d)"; export TASKSCHEDULER_STORE="$HOME/tasks.dat"
        timeout 900 xvfb-run -a mono xunit.console.exe Tests.dll -parallel none -noshadow -appdomains denied -class "Tests.$class" 2>&1)
  # a class stopped by the timeout leaves the programs it started (service, backoffice stand-in) behind
  for pid in $(pgrep -f 'AvSrvEngine.exe|Backoffice.exe'); do [ "$(readlink /proc/$pid/cwd)" = "$PWD" ] && kill -9 "$pid"; done
  echo "$out" | grep -v '^\s*$'
  sum=$(echo "$out" | grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' | tail -1)
  [ -n "$sum" ] || { echo "$class: no summary"; failed=$((failed + 1)); continue; }
  read -r total errors fails skips <<<"$(echo "$sum" | grep -o '[0-9]*' | tr '\n' ' ')"
  passed=$((passed + total - errors - fails - skips)); failed=$((failed + errors + fails)); skipped=$((skipped + skips))
done
echo "$passed passed, $failed failed, $skipped skipped"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
