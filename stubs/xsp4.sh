#!/usr/bin/env bash
# Host stand-in for serving 003_Samples: Debian's xsp4 4.2 dies on Mono 6.8 because it names TLS types
# that Mono removed. This lays out, in a private GAC under stubs/gac, a copy of xsp4.exe whose one
# reference to "Mono.Security" is patched to "MonoXSecurity", and MonoXSecurity.dll built from
# MonoXSecurity.cs. Then it runs that xsp4 with its arguments, from the current folder.
set -e
here=$(cd "$(dirname "$0")" && pwd)
gac="$here/gac"
exe="$gac/lib/mono/gac/xsp4/4.2.0.0__0738eb9f132ed756/xsp4.exe"
dll="$gac/lib/mono/gac/MonoXSecurity/4.0.0.0__0738eb9f132ed756/MonoXSecurity.dll"
if [ ! -f "$exe" ] || [ ! -f "$dll" ]; then
	mkdir -p "$(dirname "$exe")" "$(dirname "$dll")"
	perl -pe 's/\x00Mono\.Security\x00/\x00MonoXSecurity\x00/' /usr/lib/mono/4.5/xsp4.exe > "$exe"
	mcs -target:library -r:Mono.Security.dll -out:"$dll" "$here/MonoXSecurity.cs"
fi
export MONO_GAC_PREFIX="$gac"
exec mono "$exe" "$@"
