#!/usr/bin/env bash
# Stand-in for Windows Live Mail, which can't be had here: its side of the current user's registry
# (Mono's, in ~/.mono/registry), through csharp from Debian's mono-csharp-shell.
#   install: creates the mail client's two keys, without values, as its install does
#   show:    prints the two values as the mail client reads them at its start
set -eu
key='@"Software\Microsoft\Windows Live Mail"'
case "${1:-}" in
install)
	csharp -e "Microsoft.Win32.Registry.CurrentUser.CreateSubKey($key + @\"\\mail\").Close();" ;;
show)
	csharp -e "foreach (string[] p in new string[][] { new string[] { $key, \"Disable RFC2646 Wrapping\" },
			new string[] { $key + @\"\\mail\", \"Message Plain Character Line Wrap\" } }) {
			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(p[0]);
			object v = k == null ? null : k.GetValue(p[1]);
			Console.WriteLine(k == null ? p[0] + \": key absent\" : v == null ? p[1] + \": value absent\" : p[1] + \" = \" + v);
		}" ;;
*)
	echo "usage: $0 install|show" >&2; exit 2 ;;
esac
