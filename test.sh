#!/usr/bin/env bash
# Builds every project and runs all tests: the CLI and logic tests on .NET, the GUI tests under
# Mono with xunit's console runner in a virtual display.
set -eu
cd "$(dirname "$0")"
dotnet test tests/CLI.Tests
dotnet build tests/GUI.Tests
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/GUI.Tests/bin/Debug/net48/GUI.Tests.dll
