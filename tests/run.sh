#!/usr/bin/env bash
# Builds ViceDisplay, ViceController, the stand-ins and the tests, then runs the tests under Xvfb
# (a two-screen display, and a one-screen one for the single-monitor case). Ends with "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* build/
Xvfb :97 -screen 0 1024x768x24 -screen 1 800x600x24 +xinerama -nolisten tcp >/dev/null 2>&1 & two=$!
Xvfb :96 -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 & one=$!
trap 'kill $two $one 2>/dev/null' EXIT
sleep 2
DISPLAY=:97 VICE_ONE_SCREEN_DISPLAY=:96 mono build/xunit.console.exe build/Tests.dll -noappdomain -parallel none -noshadow 2>&1 | tee build/tests.log
rc=${PIPESTATUS[0]}
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' build/tests.log | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -cs '0-9' ' ')"
echo "$(( ${total:-0} - ${errors:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
[ -n "$summary" ] || exit 1
exit "$rc"
