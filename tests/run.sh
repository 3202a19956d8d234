#!/usr/bin/env bash
# Builds the tests, then runs each in a process of its own: disposing a game shuts MonoGame's
# audio down for the rest of the process. Needs a display (Xvfb) and ALSOFT_DRIVERS=null here.
set -u
cd "$(dirname "$0")"
dotnet build --nologo -v q || exit 1
passed=0 failed=0
for t in $(dotnet test --no-build --list-tests | sed -n 's/^    \([^(]*\).*/\1/p' | sort -u); do
  if out=$(dotnet test --no-build --nologo --filter "FullyQualifiedName=$t" 2>&1); then
    passed=$((passed + 1)); echo "passed $t"
  else
    failed=$((failed + 1)); echo "FAILED $t"; echo "$out"
  fi
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
