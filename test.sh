#!/usr/bin/env bash
# Builds every part into bin/ and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Suite.slnx -c Release -nologo -v q
# the runner starts from bin/, so that the programs' code run in the tests finds what they find there
runner=$(find ~/.nuget/packages/xunit.runner.console -path '*net48*' -name xunit.console.exe | sort | tail -1)
cp -u "$(dirname "$runner")"/* bin/
xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/xunit.console.exe bin/Tests.dll -noshadow -parallel none "$@"
