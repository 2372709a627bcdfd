#!/bin/sh
# Stand-in for Windows' registry: makes HKCU\SOFTWARE\Microsoft\Windows\CurrentVersion\Run, the key
# every Windows has and Short-TV writes its Reminders entry to, in Mono's registry.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
