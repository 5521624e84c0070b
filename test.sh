#!/usr/bin/env bash
# Builds every part into bin/ and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Suite.slnx -c Release -nologo -v q
runner=$(find ~/.nuget/packages/xunit.runner.console -path '*net48*' -name xunit.console.exe | sort | tail -1)
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/Tests.dll -noshadow -parallel none "$@"
