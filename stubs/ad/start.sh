#!/usr/bin/env bash
# Stand-in for an Active Directory domain controller: starts Debian's slapd on 127.0.0.1:PORT with the
# AD-like schema (ad.schema) and, when DATADIR holds no directory yet, loads seed.ldif.
# Usage: start.sh PORT DATADIR     (stop: kill "$(cat DATADIR/slapd.pid)")
# Needs: apt-get install slapd ldap-utils (the system slapd service is not used).
# Domain: DC=example,DC=com; bind DN CN=Administrator,CN=Users,DC=example,DC=com, password AdminPass1.
set -euo pipefail
port=${1:?usage: start.sh PORT DATADIR}
data=$(mkdir -p "${2:?usage: start.sh PORT DATADIR}" && cd "$2" && pwd)
here=$(cd "$(dirname "$0")" && pwd)
base="DC=example,DC=com"
admin="CN=Administrator,CN=Users,$base"
password=AdminPass1
fresh=0
[ -e "$data/db/data.mdb" ] || fresh=1
mkdir -p "$data/db"
cat > "$data/slapd.conf" <<EOF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $here/ad.schema
pidfile $data/slapd.pid
argsfile $data/slapd.args
modulepath /usr/lib/ldap
moduleload back_mdb
moduleload memberof
moduleload rwm
moduleload unique
sizelimit unlimited

database mdb
suffix "$base"
rootdn "$admin"
rootpw $password
directory $data/db
maxsize 104857600
index objectClass,employeeID,sAMAccountName,userPrincipalName,objectSid,member eq

# AD keeps memberOf on each member, and the member DNs current when a member is moved or renamed.
overlay memberof
memberof-group-oc group
memberof-member-ad member
memberof-memberof-ad memberOf
memberof-refint TRUE

# AD refuses a sAMAccountName or userPrincipalName that another object in the domain has.
overlay unique
unique_uri ldap:///?sAMAccountName,userPrincipalName?sub

# AD's own attributes that slapd keeps under other names: distinguishedName, whenCreated, whenChanged
# are slapd's entryDN, createTimestamp, modifyTimestamp; objectCategory=person is AD's category of users
# and contacts, which are the subclasses of adPerson here.
overlay rwm
rwm-map attribute distinguishedName entryDN
rwm-map attribute whenCreated createTimestamp
rwm-map attribute whenChanged modifyTimestamp
rwm-rewriteEngine on
rwm-rewriteContext searchFilter
rwm-rewriteRule "(.*)\\\\([Oo][Bb][Jj][Ee][Cc][Tt][Cc][Aa][Tt][Ee][Gg][Oo][Rr][Yy]=[Pp][Ee][Rr][Ss][Oo][Nn]\\\\)(.*)" "%1(objectClass=adPerson)%2" ":"
EOF
slapd -f "$data/slapd.conf" -h "ldap://127.0.0.1:$port/"
for i in $(seq 50); do
  ldapsearch -x -H "ldap://127.0.0.1:$port" -D "$admin" -w "$password" -b "" -s base >/dev/null 2>&1 && break
  sleep 0.2
done
if [ $fresh = 1 ]; then
  ldapadd -x -H "ldap://127.0.0.1:$port" -D "$admin" -w "$password" -f "$here/seed.ldif" >/dev/null
fi
echo "slapd listening on ldap://127.0.0.1:$port (pid $(cat "$data/slapd.pid"))"
