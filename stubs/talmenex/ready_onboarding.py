# Stand-in for the TALMENEX Ready and TALMENEX Onboarding web services (hosted HR services, not reachable
# from here): the routes that ReadyAPIReaderService and ReadyAPIWriterService (RenreLin.TALMENEXService/src,
# routes as in ReadyAPIRoutes) and OnboardingAPIReaderService (RenreLin.TALMENEXService.Onboarding/src, routes
# as in OnboardingAPIRoutes) call, answered from the "ready" and "onboarding" sections of the server's data
# file (e.g. ready-seed.json, onboarding-seed.json). server.py hands each GET and POST to handle() first.
#
# Ready: POST /ready/v1/login {"username", "password", "company"} with the app key in the Api-Key header
# answers {"token", "ttl", "units"} when the four equal ready.credentials (userName, password, company,
# appKey), else 401. Every other Ready request needs that token (Authorization: Bearer, until it expires)
# and the app key. GET /ready/v1/reports/{id} answers saved report ready.reports[id] (its list of CSV
# headers, as CoreMap names them) as CSV, one row per record of ready.employees (records keyed by those
# headers). GET /ready/v1/accounts/{accountId} answers the employee whose "Account Id" is accountId as XML
# (<employee> with primary_email, secondary_email, phones/work_phone, cell_phone, home_phone); a POST of
# the same XML writes the elements it holds into that record (in memory), so a later report shows them.
# Onboarding: POST /oauth2/{tenant}/token (form grant_type=client_credentials, client_id, client_secret)
# answers an access token when tenant and client equal onboarding.credentials (tenant, clientId,
# clientSecret), else an OAuth error; POST /oauth2/{tenant}/introspect (form token, client_id,
# client_secret) answers whether the token is active; GET /onboarding/v1/new-hires?status=S with the
# Bearer token answers the records of onboarding.newHires whose onboardingStatus is S, paged by
# page/per_page.
import csv
import io
import json
import secrets
import time
from urllib.parse import parse_qsl, urlsplit
from xml.etree import ElementTree

TTL = 3600
TOKENS = {}  # token -> (service, expiry time)

# Account XML element (path below <employee>) -> CSV header of the employee record. Keep in step with
# ReadyAPIWriterService.
ACCOUNT = {"primary_email": "Primary Email", "secondary_email": "Secondary Email", "phones/work_phone": "Work Phone",
           "phones/cell_phone": "Cell Phone", "phones/home_phone": "Home Phone"}


def handle(handler, method, body=b""):
    """Answers the request when its path is a Ready or Onboarding route; returns whether it did."""
    url = urlsplit(handler.path)
    parts = url.path.strip("/").split("/")
    data = handler.server.data
    if parts[:2] == ["ready", "v1"]:
        ready(handler, method, parts[2:], body, data.get("ready", {}))
    elif parts[0] == "oauth2" and len(parts) == 3:
        oauth(handler, method, parts[1], parts[2], dict(parse_qsl(body.decode())), data.get("onboarding", {}))
    elif parts == ["onboarding", "v1", "new-hires"] and method == "GET":
        new_hires(handler, dict(parse_qsl(url.query)), data.get("onboarding", {}))
    else:
        return False
    return True


def issue(service):
    token = secrets.token_hex(16)
    TOKENS[token] = (service, time.time() + TTL)
    return token


def expiry(token, service):
    """When the token of this service expires, or None when it is unknown or expired."""
    issued = TOKENS.get(token)
    return issued[1] if issued and issued[0] == service and issued[1] > time.time() else None


def bearer(handler):
    return (handler.headers.get("Authorization") or "").partition("Bearer ")[2]


def ready(handler, method, route, body, ready):
    credentials = ready.get("credentials", {})
    if route == ["login"] and method == "POST":
        sent = json.loads(body or b"{}")
        if [sent.get("username"), sent.get("password"), sent.get("company"), handler.headers.get("Api-Key")] != \
                [credentials.get(k) for k in ("userName", "password", "company", "appKey")]:
            return handler.send(401, {"message": "Invalid user name, password, company or app key"})
        return handler.send(200, {"token": issue("ready"), "ttl": TTL, "units": "seconds"})
    if not expiry(bearer(handler), "ready") or handler.headers.get("Api-Key") != credentials.get("appKey"):
        return handler.send(401, {"message": "Invalid or expired token, or invalid app key"})
    if len(route) == 2 and route[0] == "reports" and method == "GET":
        columns = ready.get("reports", {}).get(route[1])
        if columns is None:
            return handler.send(404, {"message": f"No saved report {route[1]}"})
        text = io.StringIO()
        writer = csv.writer(text, lineterminator="\r\n")
        writer.writerow(columns)
        with handler.server.lock:
            writer.writerows([[employee.get(c, "") for c in columns] for employee in ready.get("employees", [])])
        return handler.send(200, text.getvalue().encode(), "text/csv; charset=utf-8")
    if len(route) == 2 and route[0] == "accounts":
        found = next((e for e in ready.get("employees", []) if e.get("Account Id") == route[1]), None)
        if found is None:
            return handler.send(404, {"message": f"No account {route[1]}"})
        if method == "POST":
            sent = ElementTree.fromstring(body)
            with handler.server.lock:
                for path, header in ACCOUNT.items():
                    if sent.find(path) is not None:
                        found[header] = sent.find(path).text or ""
        return handler.send(200, account(found), "application/xml; charset=utf-8")
    handler.send(404, {"message": f"No Ready route {'/'.join(route)}"})


def account(record):
    """The account XML of an employee record."""
    root = ElementTree.Element("employee")
    for name, header in (("account_id", "Account Id"), ("employee_id", "Employee Id"), ("first_name", "First Name"),
                         ("last_name", "Last Name")):
        ElementTree.SubElement(root, name).text = record.get(header, "")
    phones = ElementTree.Element("phones")
    for path, header in ACCOUNT.items():
        parent, _, name = path.rpartition("/")
        ElementTree.SubElement(phones if parent else root, name).text = record.get(header, "")
    root.append(phones)
    return ElementTree.tostring(root, encoding="utf-8", xml_declaration=True)


def oauth(handler, method, tenant, endpoint, form, onboarding):
    credentials = onboarding.get("credentials", {})
    if method != "POST" or endpoint not in ("token", "introspect"):
        return handler.send(404, {"error": "not_found", "error_description": f"No endpoint {endpoint}"})
    if [tenant, form.get("client_id"), form.get("client_secret")] != \
            [credentials.get(k) for k in ("tenant", "clientId", "clientSecret")]:
        return handler.send(401, {"error": "invalid_client", "error_description": "Client authentication failed"})
    if endpoint == "token":
        if form.get("grant_type") != "client_credentials":
            return handler.send(400, {"error": "unsupported_grant_type", "error_description": "Only client_credentials is supported"})
        return handler.send(200, {"access_token": issue("onboarding"), "token_type": "Bearer", "expires_in": TTL, "scope": "onboarding"})
    expires = expiry(form.get("token"), "onboarding")
    if not expires:
        return handler.send(200, {"active": False})
    handler.send(200, {"active": True, "client_id": form["client_id"], "sub": form["client_id"], "scope": "onboarding",
                       "token_type": "Bearer", "exp": int(expires), "expires_in": int(expires - time.time()),
                       "iss": f"https://{handler.headers.get('Host')}/oauth2/{tenant}"})


def new_hires(handler, query, onboarding):
    if not expiry(bearer(handler), "onboarding"):
        return handler.send(401, {"error": "invalid_token", "error_description": "The access token is missing, invalid or expired"})
    records = [r for r in onboarding.get("newHires", []) if r.get("onboardingStatus") == query.get("status", r.get("onboardingStatus"))]
    if "per_page" in query:
        per_page, page = int(query["per_page"]), int(query.get("page", "1"))
        records = records[(page - 1) * per_page:page * per_page]
    handler.send(200, records)
