#!/bin/bash
# Builds both parts, the example and the tests, builds the Windows stand-in (stubs/windows), and
# runs the tests under Mono inside Xvfb. Exits non-zero when the build or a test fails.
set -e
cd "$(dirname "$0")"
dotnet build MetroFramework.slnx
out=tests/bin/Debug/net48
gcc -shared -fPIC -O2 -Wall -o "$out/libwinstub.so" stubs/windows/winstub.c
cp stubs/windows/MetroFramework.dll.config "$out/"
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_REGISTRY_PATH="$PWD/stubs/windows/registry"
xvfb-run -a -s "-screen 0 1280x1024x24" \
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$out/MetroFramework.Tests.dll" -noshadow
