#!/usr/bin/env bash
# Lays out a ready folder for the updater in DIR (default run/): DIR/TorveRa holds the updater and its
# updateConfig.xml; DIR holds the wyUpdate stand-in, a client.wyc (installed version 1.0.0, offered
# update in DIR/update) and the stand-in caller program CallerApp.exe.
set -e
cd "$(dirname "$0")/.."
dir=${1:-run}
dotnet build Fenvavik.slnx -v q -nologo >/dev/null
mkdir -p "$dir/TorveRa"
cp 003_FenvavikTorveRa/bin/Debug/* "$dir/TorveRa/"
cp stubs/wyUpdate/bin/Debug/wyUpdate.exe stubs/CallerApp/bin/Debug/CallerApp.exe "$dir/"
[ -f "$dir/client.wyc" ] || printf '1.0.0\nupdate\n' > "$dir/client.wyc"
