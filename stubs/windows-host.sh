#!/usr/bin/env bash
# Stand-in for the Windows machine that the components clean: it is no part of them.
# It makes a folder tree (WINHOST, default ~/winhost) with a C drive holding Windows and a user profile
# and a D drive; exports Windows' variables pointing into it; bind-mounts D onto itself in a private
# mount namespace, where Mono lists it as a drive; and runs COMMAND... there.
set -eu
WINHOST=${WINHOST:-$HOME/winhost}
profile=$WINHOST/C/Users/User
mkdir -p "$WINHOST/C/Windows/Temp" "$profile/AppData/Roaming" "$profile/AppData/Local/Temp" "$WINHOST/D" "$WINHOST/Registry"
export WINHOST USERPROFILE=$profile APPDATA=$profile/AppData/Roaming LOCALAPPDATA=$profile/AppData/Local
export windir=$WINHOST/C/Windows TMPDIR=$profile/AppData/Local/Temp MONO_REGISTRY_PATH=$WINHOST/Registry
exec unshare -m sh -c 'mount --bind "$WINHOST/D" "$WINHOST/D" && exec "$@"' windows-host "$@"
