#!/usr/bin/env bash
# Installs what is needed, builds, starts the stand-in and the site, runs every test, then stops them.
set -e
cd "$(dirname "$0")"
bash start.sh
trap 'bash start.sh stop' EXIT
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests/bin/Debug/net48/Tests.dll
