#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono (the README's test command).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Security.sln -nologo -v:q
RUNNER="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
cd build
# A temp folder and a home of the run's own: the history cleaner's tests clean the temp path, and the
# registry, settings and trial records of earlier runs must not carry over.
export TMPDIR="$(mktemp -d)" HOME="$(mktemp -d)"
export TASKSCHEDULER_STORE="$HOME/tasks.dat"
xvfb-run -a mono "$RUNNER" Tests.dll -parallel none -noshadow
