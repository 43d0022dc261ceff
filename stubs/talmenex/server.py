#!/usr/bin/env python3
# Stand-in for the TALMENEX Pro web services (a hosted HR service, not reachable from here): the Pro
# REST API that ProAPIReaderService reads (RenreLin.TALMENEXService.Pro/src/ProAPIReaderService.cs,
# routes as in its ProAPIRoutes class), served over https on 127.0.0.1 from a JSON data file, and a
# hook for the Pro SOAP services (POST /services/...) that ProAPIWriterService calls.
#
#   python3 server.py DATA.json --port 8443 [--fail ROUTE[:N]]... [--cert-dir DIR]
#
# At start it makes a self-signed certificate for 127.0.0.1 in --cert-dir (kept and reused when
# already there) and prints its path; Mono trusts it after `cert-sync --user DIR/cert.pem`.
# Every request needs Basic credentials and the US-Customer-Api-Key header matching "credentials" in
# the data file. Lists are filtered by their query parameters (dateTimeChanged=MM-dd-yyyy keeps records
# changed on or after that day; any other parameter, e.g. employeeId, employeeNumber, companyId, level,
# type, className, keeps records whose field of that name, in any case, equals the value) and paged by
# page/per_page. A route named in the data file's "fail" list or by --fail answers 500, for ever or,
# with ":N", for its first N requests.
# SOAP 1.2 (the WCF clients of RenreLin.TALMENEXService.Pro LoginService.cs, EmployeePersonService.cs, EmployeePhoneService.cs and
# RenreLin.TALMENEXService.EmployeeGlobalNewHire Client.cs/DataContracts.cs): LoginService Authenticate checks the four credentials (client access
# key = customerApiKey, user access key = userApiKey) and issues a token; EmployeePerson,
# EmployeePhoneInformation and EmployeeGlobalNewHire need that token and the client access key in their
# headers (else a SOAP Fault), find the employee by employeeNumber (and companyCode, when given) in
# employmentDetails/companies, and read and write the e-mail and phone fields of its person and
# employment records in memory, so a later REST or SOAP read shows the written values.
import argparse
import base64
import json
import os
import secrets
import ssl
import subprocess
import sys
import tempfile
import threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit
from xml.etree import ElementTree
from xml.sax.saxutils import escape

import ready_onboarding

# Route -> key of the record list in the data file. Keep in step with ProAPIRoutes in
# ProAPIReaderService.cs.
ROUTES = {
    "/personnel/v1/people": "people",
    "/personnel/v1/employment-details": "employmentDetails",
    "/personnel/v1/alternate-phones": "alternatePhones",
    "/personnel/v1/secondary-jobs": "secondaryJobs",
    "/personnel/v1/user-defined-fields": "userDefinedFields",
    "/configuration/v1/companies": "companies",
    "/configuration/v1/org-levels": "orgLevels",
    "/configuration/v1/locations": "locations",
    "/configuration/v1/jobs": "jobs",
    "/configuration/v1/projects": "projects",
    "/configuration/v1/code-tables": "codeTables",
    "/platform-config/v1/records": "platformConfig",
    "/platform-config/v1/schema": "platformConfigSchema",
}

SOAP = "http://www.w3.org/2003/05/soap-envelope"
WSA = "http://www.w3.org/2005/08/addressing"
XSI = "http://www.w3.org/2001/XMLSchema-instance"
TOKEN = "{http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken}UltiProToken"
ACCESS_KEY = "{http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey}ClientAccessKey"
ENVELOPE = ('<s:Envelope xmlns:s="http://www.w3.org/2003/05/soap-envelope" xmlns:a="http://www.w3.org/2005/08/addressing">'
            '<s:Header><a:Action s:mustUnderstand="1">{action}</a:Action><a:RelatesTo>{relates}</a:RelatesTo></s:Header>'
            '<s:Body>{body}</s:Body></s:Envelope>')
FAULT = ('<s:Fault><s:Code><s:Value>s:Sender</s:Value></s:Code>'
         '<s:Reason><s:Text xml:lang="en">{reason}</s:Text></s:Reason></s:Fault>')
AUTHENTICATE = ('<AuthenticateResponse xmlns="http://www.talmenex.example/services/login"><Status>{status}</Status>'
                '<Error>{error}</Error><Token>{token}</Token></AuthenticateResponse>')

# Record type -> its DataContract members in order, each with where its value lives: "person",
# "employment" or "company" record and the JSON field name there. CompanyCode and EmployeeNumber name
# the employee and are not written.
RECORDS = {
    "Person": [("AlternateEmailAddress", "person", "emailAddressAlternate"), ("CompanyCode", "company", "companyCode"),
               ("EmailAddress", "person", "emailAddress"), ("EmployeeNumber", "employment", "employeeNumber")],
    "PhoneInformation": [("CompanyCode", "company", "companyCode"), ("EmployeeNumber", "employment", "employeeNumber"),
                         ("HomeNumber", "person", "homePhone"), ("HomeNumberCountry", "person", "homePhoneCountry"),
                         ("WorkNumber", "employment", "workPhoneNumber"), ("WorkNumberCountry", "employment", "workPhoneCountry"),
                         ("WorkNumberExtension", "employment", "workPhoneExtension")],
    "GlobalEmployee": [("AlternateEmailAddress", "person", "emailAddressAlternate"), ("CompanyCode", "company", "companyCode"),
                       ("EffectiveDate", "employment", "effectiveDate"), ("EmailAddress", "person", "emailAddress"),
                       ("EmployeeNumber", "employment", "employeeNumber"), ("PayRateType", "employment", "payRateType")],
}


def soap(server, body, kind=None, contracts=None):
    """Answers one SOAP 1.2 request: Authenticate, or the Get/Update operation of the kind of record
    whose DataContracts are in namespace contracts."""
    envelope = ElementTree.fromstring(body)
    header, operation = envelope.find(f"{{{SOAP}}}Header"), envelope.find(f"{{{SOAP}}}Body")[0]
    service, op = operation.tag[1:].split("}")

    def reply(text, status=200, action=header.findtext(f"{{{WSA}}}Action") + "Response"):
        envelope = ENVELOPE.format(action=action, relates=header.findtext(f"{{{WSA}}}MessageID"), body=text)
        return status, "application/soap+xml; charset=utf-8", envelope.encode()

    credentials = server.data.get("credentials", {})
    if op == "Authenticate":
        sent = values(operation)
        if [sent.get(k) for k in ("UserName", "Password", "ClientAccessKey", "UserAccessKey")] != \
                [credentials.get(k) for k in ("userName", "password", "customerApiKey", "userApiKey")]:
            return reply(AUTHENTICATE.format(status="Failed", error="Invalid user name, password or access keys", token=""))
        token = secrets.token_hex(16)
        server.tokens.add(token)
        return reply(AUTHENTICATE.format(status="Success", error="", token=token))
    if header.findtext(TOKEN) not in server.tokens or header.findtext(ACCESS_KEY) != credentials.get("customerApiKey"):
        return reply(FAULT.format(reason="Invalid token or client access key"), 500, WSA + "/soap/fault")
    if op.startswith("Get"):
        sent = values(operation[0])
        found = employee(server.data, sent.get("EmployeeNumber"), sent.get("CompanyCode"))
        result = {"OperationResult": {"HasErrors": False, "Messages": ("OperationMessage", [])},
                  "Results": (kind, [record(kind, found)] if found else [])}
    else:
        results = []
        with server.lock:
            for item in operation[0]:
                sent = values(item)
                found = employee(server.data, sent.get("EmployeeNumber"), sent.get("CompanyCode"))
                for member, where, name in RECORDS[kind] if found else []:
                    if member in sent and member not in ("CompanyCode", "EmployeeNumber"):
                        target = found[where]
                        target[next((k for k in target if k.lower() == name.lower()), name)] = sent[member]
                results.append([] if found else [{"Message": f"Employee {sent.get('EmployeeNumber')} not found",
                                                  "PropertyName": "EmployeeNumber"}])
        result = {"HasErrors": any(results), "OperationResult": {"HasErrors": False, "Messages": ("OperationMessage", [])},
                  "Results": ("UpdateResult", [{"Messages": ("OperationMessage", m)} for m in results])}
    members = "".join(contract(k, v) for k, v in result.items())
    return reply(f'<{op}Response xmlns="{service}"><{op}Result xmlns:b="{contracts}" xmlns:i="{XSI}">'
                 f'{members}</{op}Result></{op}Response>')


def values(element):
    """The children of element by local name: their text, or None when nil."""
    return {c.tag.split("}")[-1]: None if c.get(f"{{{XSI}}}nil") == "true" else (c.text or "") for c in element}


def employee(data, number, company_code):
    """The person, employment and company records of the employee with this number (in this company,
    when given), or None."""
    companies = {c.get("companyId"): c for c in data.get("companies", [])}
    for employment in data.get("employmentDetails", []):
        company = companies.get(field(employment, "companyId"), {})
        if field(employment, "employeeNumber") == number and (not company_code or company.get("companyCode") == company_code):
            person = next((p for p in data.get("people", []) if p.get("employeeId") == employment.get("employeeId")), None)
            if person is not None:
                return {"person": person, "employment": employment, "company": company}
    return None


def record(kind, found):
    """The DataContract members of a record of this kind, read from the employee's records."""
    return {member: field(found[where], name) for member, where, name in RECORDS[kind]}


def contract(name, value):
    """DataContract XML of value as element b:name: a dict's items in order, (item name, list) as an
    array, None left out."""
    if value is None:
        return ""
    if isinstance(value, tuple):
        inner = "".join(contract(value[0], v) for v in value[1])
    elif isinstance(value, dict):
        inner = "".join(contract(k, v) for k, v in value.items())
    else:
        inner = str(value).lower() if isinstance(value, bool) else escape(str(value))
    return f"<b:{name}>{inner}</b:{name}>"


# SOAP services: path -> function(server, headers, body bytes) returning (status, content type, body bytes).
SOAP_SERVICES = {
    "/services/LoginService": lambda server, headers, body: soap(server, body),
    "/services/EmployeePerson": lambda server, headers, body: soap(server, body, "Person", "http://www.talmenex.example/contracts"),
    "/services/EmployeePhoneInformation": lambda server, headers, body: soap(server, body, "PhoneInformation", "http://www.talmenex.example/contracts"),
    "/services/EmployeeGlobalNewHire": lambda server, headers, body: soap(server, body, "GlobalEmployee", "http://www.ultipro.com/contracts"),
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def send(self, status, body, content_type="application/json"):
        data = body if isinstance(body, bytes) else json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        credentials = self.server.data.get("credentials", {})
        expected = base64.b64encode(f"{credentials.get('userName')}:{credentials.get('password')}".encode()).decode()
        return (self.headers.get("Authorization") == "Basic " + expected
                and self.headers.get("US-Customer-Api-Key") == credentials.get("customerApiKey"))

    def failing(self, path):
        with self.server.lock:
            for i, entry in enumerate(self.server.fail):
                route, _, times = entry.partition(":")
                if route == path:
                    if times:
                        if int(times) <= 0:
                            continue
                        self.server.fail[i] = f"{route}:{int(times) - 1}"
                    return True
        return False

    def do_GET(self):
        if ready_onboarding.handle(self, "GET"):
            return
        url = urlsplit(self.path)
        path = url.path.rstrip("/")
        if path not in ROUTES:
            return self.send(404, {"message": f"No route {path}"})
        if not self.authorized():
            return self.send(401, {"message": "Invalid credentials or customer API key"})
        if self.failing(path):
            return self.send(500, {"message": f"{path} is set to fail"})
        query = dict(parse_qsl(url.query))
        records = self.server.data.get(ROUTES[path], [])
        for name, value in query.items():
            if name in ("page", "per_page"):
                continue
            if name == "dateTimeChanged":
                since = datetime.strptime(value, "%m-%d-%Y").date().isoformat()
                records = [r for r in records if (field(r, "dateTimeChanged") or "")[:10] >= since]
            else:
                records = [r for r in records if field(r, name) is not None and str(field(r, name)) == value]
        if "per_page" in query:
            per_page, page = int(query["per_page"]), int(query.get("page", "1"))
            records = records[(page - 1) * per_page:page * per_page]
        self.send(200, records)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", "0")))
        if ready_onboarding.handle(self, "POST", body):
            return
        path = urlsplit(self.path).path
        if path in SOAP_SERVICES:
            status, content_type, reply = SOAP_SERVICES[path](self.server, self.headers, body)
            return self.send(status, reply, content_type)
        self.send(404, {"message": f"No service {path}"})


def field(record, name):
    """The value of the record's field called name in any case, or None."""
    return next((v for k, v in record.items() if k.lower() == name.lower()), None)


def make_certificate(cert_dir):
    cert, key = os.path.join(cert_dir, "cert.pem"), os.path.join(cert_dir, "key.pem")
    if not (os.path.exists(cert) and os.path.exists(key)):
        os.makedirs(cert_dir, exist_ok=True)
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", cert,
                        "-days", "30", "-subj", "/CN=127.0.0.1",
                        "-addext", "subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1"],
                       check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    return cert, key


def main():
    parser = argparse.ArgumentParser(description="TALMENEX Pro stand-in server")
    parser.add_argument("data", help="JSON data file")
    parser.add_argument("--port", type=int, required=True)
    parser.add_argument("--fail", action="append", default=[], help="route to answer 500, ROUTE or ROUTE:N (first N requests)")
    parser.add_argument("--cert-dir", default=None, help="where cert.pem/key.pem are kept (default: a folder under the temp dir)")
    args = parser.parse_args()

    with open(args.data, encoding="utf-8") as f:
        data = json.load(f)
    cert, key = make_certificate(args.cert_dir or os.path.join(tempfile.gettempdir(), f"talmenex-{args.port}"))

    # A backlog for bursts of parallel clients (the default 5 drops connections, which retry seconds later).
    ThreadingHTTPServer.request_queue_size = 128
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.data = data
    server.fail = list(data.get("fail", [])) + args.fail
    server.lock = threading.Lock()
    server.tokens = set()
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    # The handshake happens in each request's thread, not in the accepting one.
    server.socket = context.wrap_socket(server.socket, server_side=True, do_handshake_on_connect=False)
    print(f"TALMENEX stand-in on https://127.0.0.1:{args.port} (certificate {cert})", flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
