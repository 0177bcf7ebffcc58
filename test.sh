#!/usr/bin/env bash
# Builds every part in eForm.sln, then runs every test assembly under Mono (windows under Xvfb)
# and ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build eForm.sln -nologo -v:q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# Mono keeps WinForms state (the file dialog's last folder) under $HOME/.mono: each run starts
# from a home of its own, so a folder left by another checkout can't stop a dialog.
testhome=$(mktemp -d); trap 'rm -rf "$testhome"' EXIT
passed=0; failed=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
  out=$(HOME="$testhome" xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$dll" -noshadow 2>&1)
  echo "$out"
  summary=$(echo "$out" | grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" | tail -n 1)
  if [ -z "$summary" ]; then failed=$((failed + 1)); continue; fi
  total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  fails=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  passed=$((passed + total - fails - skipped))
  failed=$((failed + fails + errors))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
