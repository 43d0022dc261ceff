#!/usr/bin/env python3
# Stand-in for Microsoft Graph v1.0 (users, groups, managers, memberships) and the Microsoft identity
# platform token endpoint (client credentials), as called by RenreLin.EntraService
# (EntraReaderService, EntraWriterService) through the Graph SDK, Azure.Identity and MSAL.
# Python 3 standard library only. Keeps its directory in memory, loaded from a JSON seed at start.
#
#   python3 stubs/graph/server.py PORT [SEED] [CERTDIR]
#
# Serves https on 127.0.0.1:PORT with a self-signed certificate made at start in CERTDIR (default:
# graph-PORT under the temp folder; an existing cert.pem/key.pem pair there is reused), its path printed;
# trust it under Mono with `cert-sync --user CERTDIR/cert.pem`. SEED defaults to seed.json here.
import base64
import copy
import datetime
import hashlib
import hmac
import json
import os
import re
import secrets
import ssl
import subprocess
import sys
import tempfile
import threading
import time
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
LOCK = threading.Lock()
# Tokens are signed with a key derived from the tenant and the app's secret (set from the seed in
# main), so stand-ins started from the same seed accept each other's tokens, as one tenant's do.
SIGNING_KEY = secrets.token_bytes(32)
DEFAULT_PAGE_SIZE = 100

# Canonical Graph property names (Graph matches $select/$filter names without regard to case).
USER_PROPS = ["id", "accountEnabled", "ageGroup", "businessPhones", "city", "companyName", "country",
              "createdDateTime", "department", "displayName", "employeeHireDate", "employeeId",
              "employeeLeaveDateTime", "employeeType", "givenName", "jobTitle", "mail", "mailNickname",
              "mobilePhone", "mySite", "officeLocation", "onPremisesExtensionAttributes",
              "onPremisesSyncEnabled", "postalCode", "preferredLanguage", "signInSessionsValidFromDateTime",
              "state", "streetAddress", "surname", "usageLocation", "userPrincipalName", "userType"]
USER_DEFAULT_SELECT = ["businessPhones", "displayName", "givenName", "jobTitle", "mail", "mobilePhone",
                       "officeLocation", "preferredLanguage", "surname", "userPrincipalName", "id"]
GROUP_PROPS = ["id", "createdDateTime", "description", "displayName", "groupTypes", "mail", "mailEnabled",
               "mailNickname", "onPremisesSyncEnabled", "securityEnabled"]
EXTENSION_ATTRIBUTES = ["extensionAttribute%d" % i for i in range(1, 16)]


class GraphError(Exception):
    def __init__(self, status, code, message):
        super().__init__(message)
        self.status, self.code, self.message = status, code, message


def now_iso():
    return datetime.datetime.now(datetime.timezone.utc).strftime("%Y-%m-%dT%H:%M:%SZ")


# ---------------------------------------------------------------- directory state

class Directory:
    def __init__(self, seed):
        self.tenant_id = seed["tenantId"]
        self.app = seed["app"]
        self.page_size = seed.get("pageSize", DEFAULT_PAGE_SIZE)
        self.users, self.groups = {}, {}
        self.managers = {}      # user id -> manager id
        self.members = {}       # group id -> set of user ids
        self.passwords = {}     # user id -> passwordProfile
        for u in seed.get("users", []):
            u = dict(u)
            manager = u.pop("manager", None)
            password = u.pop("password", None)
            created = self.add_user(u)
            if password:
                self.passwords[created["id"]] = {"password": password}
            if manager:
                self.managers[created["id"]] = manager   # resolved below, may name a later user
        for uid, m in list(self.managers.items()):
            self.managers[uid] = self.find_user(m)["id"]
        for g in seed.get("groups", []):
            g = dict(g)
            member_names = g.pop("members", [])
            g.setdefault("id", str(uuid.uuid4()))
            g.setdefault("createdDateTime", now_iso())
            g.setdefault("groupTypes", [])
            self.groups[g["id"]] = g
            self.members[g["id"]] = {self.find_user(m)["id"] for m in member_names}

    def add_user(self, body):
        for req in ["accountEnabled", "displayName", "mailNickname", "userPrincipalName"]:
            if body.get(req) is None:
                raise GraphError(400, "Request_BadRequest",
                                 "Invalid value specified for property '%s' of resource 'User'." % req)
        self.check_unique_upn(body["userPrincipalName"], None)
        user = {canonical(k, USER_PROPS): v for k, v in body.items() if not k.startswith("@")}
        profile = user.pop("passwordProfile", None)
        user.setdefault("id", str(uuid.uuid4()))
        user.setdefault("createdDateTime", now_iso())
        user.setdefault("businessPhones", [])
        self.users[user["id"]] = user
        if profile:
            self.passwords[user["id"]] = profile
        return user

    def check_unique_upn(self, upn, own_id):
        for u in self.users.values():
            if u["id"] != own_id and u.get("userPrincipalName", "").lower() == str(upn).lower():
                raise GraphError(400, "Request_BadRequest",
                                 "Another object with the same value for property userPrincipalName already exists.")

    def find_user(self, key, must=True):
        key = unquote(key)
        if key in self.users:
            return self.users[key]
        for u in self.users.values():
            if u.get("userPrincipalName", "").lower() == key.lower():
                return u
        if must:
            raise not_found(key)
        return None

    def find_group(self, key):
        if key in self.groups:
            return self.groups[key]
        raise not_found(key)


def not_found(key):
    return GraphError(404, "Request_ResourceNotFound",
                      "Resource '%s' does not exist or one of its queried reference-property objects are not present." % key)


def canonical(name, props):
    for p in props:
        if p.lower() == name.lower():
            return p
    return name


def ref_id(body):
    # {"@odata.id": "https://graph.microsoft.com/v1.0/users/{id}"} -> "{id}"
    target = body.get("@odata.id") if isinstance(body, dict) else None
    if not target:
        raise GraphError(400, "Request_BadRequest", "The @odata.id is missing from the reference.")
    return unquote(target.rstrip("/").split("/")[-1])


# ---------------------------------------------------------------- $filter (OData subset the callers build)

TOKEN_RE = re.compile(r"\s*(?:(\()|(\))|('(?:[^']|'')*')|([A-Za-z_][\w./]*)|(-?\d+(?:\.\d+)?)|(:)|(,))")


def tokenize(text):
    pos, out = 0, []
    text = text.strip()
    while pos < len(text):
        m = TOKEN_RE.match(text, pos)
        if not m or m.end() == pos:
            raise GraphError(400, "BadRequest", "Invalid filter clause: syntax error at position %d in '%s'." % (pos, text))
        pos = m.end()
        lp, rp, s, ident, num, colon, comma = m.groups()
        if s is not None:
            out.append(("str", s[1:-1].replace("''", "'")))
        elif num is not None:
            out.append(("num", float(num)))
        elif ident is not None:
            out.append(("id", ident))
        else:
            out.append(("p", lp or rp or colon or comma))
    return out


class FilterParser:
    """or/and/not, parentheses, `path eq|ne literal`, `path/any(v:v eq literal)`."""

    def __init__(self, text, props):
        self.toks, self.i, self.props, self.text = tokenize(text), 0, props, text

    def parse(self):
        node = self.or_expr()
        if self.i != len(self.toks):
            self.fail()
        return node

    def fail(self):
        raise GraphError(400, "BadRequest", "Invalid filter clause: '%s'." % self.text)

    def peek(self, kind=None, value=None):
        if self.i >= len(self.toks):
            return None
        t = self.toks[self.i]
        if kind and t[0] != kind:
            return None
        if value is not None and (not isinstance(t[1], str) or t[1].lower() != value):
            return None
        return t

    def take(self, kind=None, value=None):
        t = self.peek(kind, value)
        if not t:
            self.fail()
        self.i += 1
        return t

    def or_expr(self):
        node = self.and_expr()
        while self.peek("id", "or"):
            self.i += 1
            left, right = node, self.and_expr()
            node = lambda o, l=left, r=right: l(o) or r(o)
        return node

    def and_expr(self):
        node = self.unary()
        while self.peek("id", "and"):
            self.i += 1
            left, right = node, self.unary()
            node = lambda o, l=left, r=right: l(o) and r(o)
        return node

    def unary(self):
        if self.peek("id", "not"):
            self.i += 1
            inner = self.unary()
            return lambda o: not inner(o)
        if self.peek("p", "("):
            self.i += 1
            node = self.or_expr()
            self.take("p", ")")
            return node
        return self.comparison()

    def literal(self):
        t = self.take()
        if t[0] in ("str", "num"):
            return t[1]
        if t[0] == "id" and t[1].lower() in ("true", "false", "null"):
            return {"true": True, "false": False, "null": None}[t[1].lower()]
        self.fail()

    def comparison(self):
        path = self.take("id")[1]
        if path.lower().endswith("/any"):
            coll = path[:-4]
            self.take("p", "(")
            var = self.take("id")[1]
            self.take("p", ":")
            if self.take("id")[1] != var:
                self.fail()
            op = self.take("id")[1].lower()
            value = self.literal()
            self.take("p", ")")
            return lambda o: any(compare(op, item, value) for item in (resolve(o, coll, self.props) or []))
        op = self.take("id")[1].lower()
        if op not in ("eq", "ne"):
            self.fail()
        value = self.literal()
        return lambda o: compare(op, resolve(o, path, self.props), value)


def resolve(obj, path, props):
    parts = path.split("/")
    value = obj.get(canonical(parts[0], props))
    for part in parts[1:]:
        value = value.get(canonical(part, EXTENSION_ATTRIBUTES)) if isinstance(value, dict) else None
    return value


def compare(op, actual, expected):
    if isinstance(actual, str) and isinstance(expected, str):
        equal = actual.lower() == expected.lower()
    elif isinstance(expected, float) and isinstance(actual, (int, float)) and not isinstance(actual, bool):
        equal = float(actual) == expected
    else:
        equal = actual == expected
    return equal if op == "eq" else not equal


# ---------------------------------------------------------------- JWT (HS256)

def b64url(data):
    return base64.urlsafe_b64encode(data).rstrip(b"=").decode()


def b64url_decode(text):
    return base64.urlsafe_b64decode(text + "=" * (-len(text) % 4))


def make_jwt(claims):
    header = b64url(json.dumps({"typ": "JWT", "alg": "HS256"}).encode())
    payload = b64url(json.dumps(claims).encode())
    signature = hmac.new(SIGNING_KEY, (header + "." + payload).encode(), hashlib.sha256).digest()
    return header + "." + payload + "." + b64url(signature)


def check_jwt(token):
    try:
        header, payload, signature = token.split(".")
        expected = hmac.new(SIGNING_KEY, (header + "." + payload).encode(), hashlib.sha256).digest()
        if not hmac.compare_digest(expected, b64url_decode(signature)):
            return "Access token validation failure. Invalid signature."
        if json.loads(b64url_decode(payload))["exp"] < time.time():
            return "Lifetime validation failed, the token is expired."
    except Exception:
        return "Access token validation failure. Invalid audience."
    return None


# ---------------------------------------------------------------- HTTP

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    directory = None

    def do_GET(self):
        self.dispatch("GET")

    def do_POST(self):
        self.dispatch("POST")

    def do_PATCH(self):
        self.dispatch("PATCH")

    def do_PUT(self):
        self.dispatch("PUT")

    def do_DELETE(self):
        self.dispatch("DELETE")

    def read_body(self):
        if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
            data = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0].strip(), 16)
                if size == 0:
                    self.rfile.readline()
                    return data
                data += self.rfile.read(size)
                self.rfile.readline()
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def send(self, status, body=None, content_type="application/json"):
        data = b"" if body is None else json.dumps(body).encode()
        self.send_response(status)
        if body is not None:
            self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.send_header("request-id", str(uuid.uuid4()))
        self.end_headers()
        self.wfile.write(data)

    def dispatch(self, method):
        raw = self.read_body()
        url = urlsplit(self.path)
        path = url.path.rstrip("/")
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        try:
            m = re.fullmatch(r"/([^/]+)/oauth2/v2\.0/token", path)
            if m and method == "POST":
                return self.token(m.group(1), {k: v[0] for k, v in parse_qs(raw.decode()).items()})
            m = re.fullmatch(r"/([^/]+)/v2\.0/\.well-known/openid-configuration", path)
            if m and method == "GET":
                return self.discovery(m.group(1))
            if re.fullmatch(r"/[^/]+/discovery/v2\.0/keys", path) and method == "GET":
                return self.send(200, {"keys": []})
            if not path.startswith("/v1.0/"):
                raise GraphError(400, "BadRequest", "Invalid version.")
            auth = self.headers.get("Authorization", "")
            problem = check_jwt(auth[7:]) if auth.startswith("Bearer ") else "Access token is empty."
            if problem:
                raise GraphError(401, "InvalidAuthenticationToken", problem)
            body = json.loads(raw) if raw.strip() else {}
            with LOCK:
                self.graph(method, path[len("/v1.0"):].split("/")[1:], query, body)
        except GraphError as e:
            self.send(e.status, {"error": {"code": e.code, "message": e.message,
                                           "innerError": {"date": now_iso(), "request-id": str(uuid.uuid4()),
                                                          "client-request-id": self.headers.get("client-request-id", str(uuid.uuid4()))}}})

    # GET /{tenant}/v2.0/.well-known/openid-configuration: the OpenID discovery document that names the
    # token endpoint (read by RenreLin.Service's NotificationService before its XOAUTH2 login). Tokens are signed with a
    # secret key, so the key set it names (/{tenant}/discovery/v2.0/keys) is empty.
    def discovery(self, tenant):
        if tenant != self.directory.tenant_id:
            return self.send(400, {"error": "invalid_tenant", "error_description":
                                   "AADSTS90002: Tenant '%s' not found." % tenant})
        root = self.base() + "/" + tenant
        self.send(200, {"issuer": root + "/v2.0", "token_endpoint": root + "/oauth2/v2.0/token",
                        "jwks_uri": root + "/discovery/v2.0/keys", "grant_types_supported": ["client_credentials"],
                        "token_endpoint_auth_methods_supported": ["client_secret_post", "client_secret_basic"]})

    # POST /{tenant}/oauth2/v2.0/token
    def token(self, tenant, form):
        d, app = self.directory, self.directory.app
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Basic "):   # client_secret_basic: form-encoded id:secret
            form["client_id"], form["client_secret"] = [unquote(x.replace("+", " ")) for x in base64.b64decode(auth[6:]).decode().split(":", 1)]
        if tenant != d.tenant_id:
            return self.send(400, {"error": "invalid_request", "error_description":
                                   "AADSTS90002: Tenant '%s' not found." % tenant})
        if form.get("grant_type") != "client_credentials":
            return self.send(400, {"error": "unsupported_grant_type", "error_description":
                                   "AADSTS70003: The app requested an unsupported grant type."})
        if form.get("client_id") != app["clientId"]:
            return self.send(400, {"error": "unauthorized_client", "error_description":
                                   "AADSTS700016: Application with identifier '%s' was not found in the directory." % form.get("client_id")})
        if form.get("client_secret") != app["clientSecret"]:
            return self.send(401, {"error": "invalid_client", "error_description":
                                   "AADSTS7000215: Invalid client secret provided."})
        issued = int(time.time())
        claims = {"aud": "https://graph.microsoft.com", "iss": "https://sts.windows.net/%s/" % tenant,
                  "iat": issued, "nbf": issued, "exp": issued + 3600, "appid": app["clientId"],
                  "tid": tenant, "oid": app.get("objectId", app["clientId"]), "sub": app["clientId"],
                  "idtyp": "app", "roles": app.get("permissions", [])}
        self.send(200, {"token_type": "Bearer", "expires_in": 3599, "ext_expires_in": 3599,
                        "access_token": make_jwt(claims)})

    def base(self):
        return "https://" + (self.headers.get("Host") or self.server.server_address[0])

    def graph(self, method, seg, query, body):
        d = self.directory
        route = (method, seg[0] if seg else "", len(seg))
        tail = "/".join(seg[2:])
        if route == ("GET", "users", 1):
            return self.collection(list(d.users.values()), "users", USER_PROPS, USER_DEFAULT_SELECT, query)
        if route == ("POST", "users", 1):
            return self.send(201, shape(d.add_user(body), USER_PROPS, None, "user"))
        if route[:2] == ("GET", "users") and len(seg) == 2:
            return self.send(200, shape(d.find_user(seg[1]), USER_PROPS, select_of(query, USER_DEFAULT_SELECT), None))
        if route[:2] == ("PATCH", "users") and len(seg) == 2:
            user = d.find_user(seg[1])
            if "userPrincipalName" in body:
                d.check_unique_upn(body["userPrincipalName"], user["id"])
            for k, v in body.items():
                k = canonical(k, USER_PROPS)
                if k == "passwordProfile":
                    d.passwords[user["id"]] = v
                elif k == "onPremisesExtensionAttributes" and isinstance(v, dict):
                    ext = user.setdefault(k, {a: None for a in EXTENSION_ATTRIBUTES})
                    ext.update({canonical(a, EXTENSION_ATTRIBUTES): x for a, x in v.items() if not a.startswith("@")})
                elif not k.startswith("@") and k != "id":
                    user[k] = v
            return self.send(204)
        if route[:2] == ("GET", "users") and tail == "manager":
            user = d.find_user(seg[1])
            if user["id"] not in d.managers:
                raise not_found("manager")
            return self.send(200, shape(d.users[d.managers[user["id"]]], USER_PROPS, select_of(query, None), "user"))
        if route[:2] == ("PUT", "users") and tail == "manager/$ref":
            user, manager = d.find_user(seg[1]), d.find_user(ref_id(body))
            d.managers[user["id"]] = manager["id"]
            return self.send(204)
        if route[:2] == ("DELETE", "users") and tail == "manager/$ref":
            user = d.find_user(seg[1])
            if d.managers.pop(user["id"], None) is None:
                raise not_found("manager")
            return self.send(204)
        if route[:2] == ("GET", "users") and tail == "memberOf":
            user = d.find_user(seg[1])
            groups = [g for g in d.groups.values() if user["id"] in d.members[g["id"]]]
            return self.collection(groups, "directoryObjects", GROUP_PROPS, None, query, "group")
        if route[:2] == ("POST", "users") and tail == "revokeSignInSessions":
            d.find_user(seg[1])["signInSessionsValidFromDateTime"] = now_iso()
            return self.send(200, {"@odata.context": self.base() + "/v1.0/$metadata#Edm.Boolean", "value": True})
        if route == ("GET", "groups", 1):
            return self.collection(list(d.groups.values()), "groups", GROUP_PROPS, None, query)
        if route[:2] == ("GET", "groups") and len(seg) == 2:
            return self.send(200, shape(d.find_group(seg[1]), GROUP_PROPS, select_of(query, None), None))
        if route[:2] == ("POST", "groups") and tail == "members/$ref":
            group, user = d.find_group(seg[1]), d.find_user(ref_id(body))
            if user["id"] in d.members[group["id"]]:
                raise GraphError(400, "Request_BadRequest", "One or more added object references already exist "
                                 "for the following modified properties: 'members'.")
            d.members[group["id"]].add(user["id"])
            return self.send(204)
        if method == "DELETE" and len(seg) == 5 and seg[0] == "groups" and seg[2] == "members" and seg[4] == "$ref":
            group, user = d.find_group(seg[1]), d.find_user(seg[3])
            if user["id"] not in d.members[group["id"]]:
                raise not_found(seg[3])
            d.members[group["id"]].discard(user["id"])
            return self.send(204)
        raise GraphError(400, "BadRequest", "Resource not found for the segment '%s'." % "/".join(seg))

    def collection(self, items, name, props, default_select, query, odata_type=None):
        if "$skiptoken" in query:
            # The token carries the first request's query, as Graph's opaque skip tokens do.
            state = json.loads(b64url_decode(query["$skiptoken"]))
            query, offset = state["query"], state["offset"]
        else:
            offset = 0
            advanced = query.get("$count", "").lower() == "true" or "onpremisesextensionattributes" in query.get("$filter", "").lower()
            if advanced and self.headers.get("ConsistencyLevel", "").lower() != "eventual":
                raise GraphError(400, "Request_UnsupportedQuery", "Unsupported Query: this query needs the "
                                 "ConsistencyLevel header set to 'eventual' (advanced query).")
        if query.get("$filter"):
            predicate = FilterParser(query["$filter"], props).parse()
            items = [o for o in items if predicate(o)]
        page_size = int(query.get("$top") or self.directory.page_size)
        page = items[offset:offset + page_size]
        result = {"@odata.context": self.base() + "/v1.0/$metadata#" + name}
        if query.get("$count", "").lower() == "true":
            result["@odata.count"] = len(items)
        result["value"] = [shape(o, props, select_of(query, default_select), odata_type) for o in page]
        if offset + page_size < len(items) and "$top" not in query:
            token = b64url(json.dumps({"query": query, "offset": offset + page_size}).encode())
            result["@odata.nextLink"] = self.base() + self.path.split("?")[0] + "?$skiptoken=" + token
        return self.send(200, result)


def select_of(query, default):
    if not query.get("$select"):
        return default
    return [s.strip() for s in query["$select"].split(",") if s.strip()]


def shape(obj, props, select, odata_type):
    out = {"@odata.type": "#microsoft.graph." + odata_type} if odata_type else {}
    names = [canonical(s, props) for s in select] if select else list(obj)
    for n in names:
        if n in props or n in obj:
            out[n] = copy.deepcopy(obj.get(n))
    return out


def make_certificate(folder):
    # An existing pair in the folder is kept, so the certificate stays trusted across restarts and
    # several stand-ins can share one folder (`cert-sync --user` keeps only the certificates it is given).
    cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
    if os.path.exists(cert) and os.path.exists(key):
        return cert, key
    os.makedirs(folder, exist_ok=True)
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", cert,
                    "-days", "30", "-subj", "/CN=127.0.0.1",
                    "-addext", "subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1"],
                   check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    return cert, key


def main():
    if len(sys.argv) < 2:
        sys.exit("usage: server.py PORT [SEED] [CERTDIR]")
    port = int(sys.argv[1])
    seed_path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "seed.json")
    cert_dir = sys.argv[3] if len(sys.argv) > 3 else os.path.join(tempfile.gettempdir(), "graph-%d" % port)
    with open(seed_path) as f:
        Handler.directory = Directory(json.load(f))
    global SIGNING_KEY
    SIGNING_KEY = hashlib.sha256((Handler.directory.tenant_id + ":" + Handler.directory.app["clientSecret"]).encode()).digest()
    cert, key = make_certificate(cert_dir)
    # A backlog for bursts of parallel clients (the default 5 drops connections, which retry seconds later).
    ThreadingHTTPServer.request_queue_size = 128
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    # The handshake happens in each request's thread, not in the accepting one.
    server.socket = context.wrap_socket(server.socket, server_side=True, do_handshake_on_connect=False)
    print("Graph stand-in on https://127.0.0.1:%d (certificate %s)" % (port, cert), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
