# Source this file: points TRAININGMANAGER_DB at the local Firebird 3 server's Training Manager database.
TRAININGMANAGER_FDB=/var/lib/firebird/3.0/data/trainingmanager.fdb
SYSDBA_PASSWORD=$(sed -n 's/^ISC_PASSWORD="\{0,1\}\([^"]*\)"\{0,1\}$/\1/p' /etc/firebird/3.0/SYSDBA.password)
export TRAININGMANAGER_DB="DataSource=localhost;Database=$TRAININGMANAGER_FDB;User=SYSDBA;Password=$SYSDBA_PASSWORD;Charset=UTF8"
