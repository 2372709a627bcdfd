#!/bin/sh
# Starts Short-TV.exe or Reminders.exe from bin/ under Mono, with the stand-ins of stubs/ in place.
# Usage: ./start.sh Short-TV | ./start.sh Reminders
set -e
root=$(cd "$(dirname "$0")" && pwd)
[ -f "$root/bin/$1.exe" ] || dotnet build -v q "$root/Short-TV.sln"
"$root/stubs/registry.sh"
"$root/stubs/printer.sh"
[ "$1" != Short-TV ] || "$root/stubs/site.sh" >/dev/null 2>&1 &
cd "$root/bin"
PATH="$root/stubs/desktop:$PATH" MONO_IOMAP=all exec mono "$1.exe"
