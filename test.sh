#!/bin/bash
# Recreates the Training Manager database on the local Firebird 3 server and runs the tests.
set -e
cd "$(dirname "$0")"
. ./env.sh
pgrep -x firebird >/dev/null || /etc/init.d/firebird3.0 start
for i in $(seq 30); do (echo >/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
rm -f "$TRAININGMANAGER_FDB"
{ echo "CREATE DATABASE 'localhost:$TRAININGMANAGER_FDB' USER 'SYSDBA' PASSWORD '$SYSDBA_PASSWORD' DEFAULT CHARACTER SET UTF8;"
  cat 002_DAL/sql/TrainingManager.sql; } | isql-fb -q -b
dotnet test tests/TrainingManager.Tests "$@"
