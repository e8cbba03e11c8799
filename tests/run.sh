#!/bin/bash
# Builds the program and the tests, runs the tests under Xvfb with Mono and ends with
# "N passed, N failed"; exits non-zero when a test fails.
cd "$(dirname "$0")"
dotnet build LorreNo.Tests.csproj -nologo -v q || exit 1
out=bin/Debug/net48
# The tests run in the runner's own domain, so that the summary is printed before Mono shuts the
# windows down; a run that hangs is stopped after 20 minutes and counts as failed.
MONO_IOMAP=all timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" mono $out/xunit.console.exe $out/LorreNo.Tests.dll -noshadow -noappdomain -parallel none | tee /tmp/lorreno-tests.log
total=$(grep -o 'Total: [0-9]*' /tmp/lorreno-tests.log | tail -1 | grep -o '[0-9]*')
failed=$(grep -o 'Failed: [0-9]*' /tmp/lorreno-tests.log | tail -1 | grep -o '[0-9]*')
errors=$(grep -o 'Errors: [0-9]*' /tmp/lorreno-tests.log | tail -1 | grep -o '[0-9]*')
skipped=$(grep -o 'Skipped: [0-9]*' /tmp/lorreno-tests.log | tail -1 | grep -o '[0-9]*')
total=${total:-0}; failed=$(( ${failed:-1} + ${errors:-0} )); skipped=${skipped:-0}
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$total" -gt 0 ] && [ "$failed" -eq 0 ]
