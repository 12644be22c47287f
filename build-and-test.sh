#!/usr/bin/env bash
# Builds the solution and runs the tests (net48 under Mono, windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build FENSATRA.sln -c Release -nologo -v q
rm -rf tests/FENSATRA.Tests/TestResults
status=0
xvfb-run -a dotnet test tests/FENSATRA.Tests/FENSATRA.Tests.csproj -c Release --no-build -nologo \
  --logger "console;verbosity=normal" --logger "trx;LogFileName=results.trx" || status=$?
# the plain closing line: N passed, N failed
python3 - <<'PY'
import glob, re
counters = open(glob.glob("tests/FENSATRA.Tests/TestResults/*.trx")[0], encoding="utf-8").read()
m = re.search(r'<Counters [^>]*', counters).group(0)
get = lambda k: int(re.search(k + r'="(\d+)"', m).group(1))
print("Tests: %d passed, %d failed" % (get("passed"), get("failed")))
PY
exit $status
