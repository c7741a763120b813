#!/usr/bin/env bash
# Firebird for DBInstance (embedded, no server): installs Debian's Firebird 3 engine, client and
# isql, lets the client's embedded name "fbembed" load libfbclient, and builds the sample vehicle
# databases P1/EP21_DSD.FDB and P1/EP21_GPC.FDB beside this script from the .sql files.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in firebird3.0-server-core firebird3.0-utils libfbclient2; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
lib=$(dirname "$(readlink -f "$(ldconfig -p | awk '/libfbclient.so.2 /{print $NF; exit}')")")
ln -sf libfbclient.so.2 "$lib/libfbembed.so"
mkdir -p P1
for db in EP21_DSD EP21_GPC; do
  rm -f "P1/$db.FDB"
  { echo "CREATE DATABASE '$PWD/P1/$db.FDB' USER 'SYSDBA';"; cat "$db.sql"; } | isql-fb -q -b
done
echo "Firebird vehicle databases built in $PWD/P1"
