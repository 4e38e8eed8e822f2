#!/usr/bin/python3
"""Fulfilment services stand-in: one small HTTP server on 127.0.0.1 doing the work of the two outside
services the programs send orders to.

- POST /zenvivel/order: the JSON order service (ZenviVel, and PrilaZa's SubmissionsManager). Asks for
  Basic credentials first (401 with a challenge), then checks the api key and the order against its
  product list and required fields, and answers success, test, valid, error (a string for one
  problem, an array for several), update_stock, last_order_placed. Accepted live orders are kept.
- POST /wefulfillit/order: the WeFulfillIT XML service. A submitted OrderRequest is checked (merchant,
  SKUs in stock, quantities, shipping address) and answered "XML OK" or an error text; accepted
  orders are kept and their stock taken.
- POST /wefulfillit/info: an InfoRequest with <Inventory/> answers the stock as INVENTORY/ITEM/SKU,
  TOTAL; one with <Tracking OrderNumber="..."/> answers TRACKING (SHIPDATE as m/d/yy, TRACKINGNO1, ...)
  for an order it accepted, and <NOTRACKING> for any other.

The accounts, product list and stock are in data/services.json beside this file.
Usage: /usr/bin/python3 stubs/fulfilment_server.py [port]   (default 8085)
"""
import base64
import datetime
import itertools
import json
import os
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "data", "services.json")) as f:
    DATA = json.load(f)
LOCK = threading.Lock()
ZENVIVEL_ORDERS = {}
WEFULFILLIT_ORDERS = {}
SUBMISSIONS = itertools.count(1)
STOCK = dict(DATA["wefulfillit"]["stock"])


def zenvivel_problems(request):
    """Everything wrong with a JSON order request, as the service words it."""
    account = DATA["zenvivel"]
    if request.get("api_key") != account["api_key"]:
        return ["Invalid api key"]
    order = request.get("order")
    if not isinstance(order, dict):
        return ["No order given"]
    problems = []
    if not order.get("client_ref"):
        problems.append("Order has no client_ref")
    contact = order.get("ShippingContact") or {}
    for field in ("name", "address", "city", "postcode", "country"):
        if not (contact.get(field) or "").strip():
            problems.append("Shipping contact has no %s" % field)
    items = order.get("items") or []
    if not items:
        problems.append("Order has no items")
    for item in items:
        ref = item.get("client_ref")
        if ref not in account["products"]:
            problems.append("Unknown product %s" % ref)
        elif not isinstance(item.get("quantity"), int) or item["quantity"] < 1:
            problems.append("Product %s has an invalid quantity" % ref)
    return problems


def wefulfillit_submit(body):
    account = DATA["wefulfillit"]
    try:
        root = ET.fromstring(body)
    except ET.ParseError as error:
        return "ERROR: XML could not be read (%s)" % error
    if root.findtext("MerchantId") != str(account["merchant_id"]) or root.findtext("MerchantName") != account["merchant_name"]:
        return "ERROR: Unknown merchant"
    order = root.find("Order")
    if order is None or not order.get("id"):
        return "ERROR: Order has no id"
    ship = [a for a in order.findall("AddressInfo") if a.get("type") == "ship"]
    if not ship or not all((ship[0].findtext(f) or "").strip() for f in ("Name", "Address1", "City", "Zip", "Country")):
        return "ERROR: Order has no complete shipping address"
    wanted = {}
    for item in order.iter("Item"):
        sku = item.findtext("ProductId")
        try:
            quantity = int(item.findtext("Quantity"))
        except (TypeError, ValueError):
            return "ERROR: Invalid quantity for %s" % sku
        if sku not in STOCK:
            return "ERROR: Unknown SKU %s" % sku
        if quantity < 1:
            return "ERROR: Invalid quantity for %s" % sku
        wanted[sku] = wanted.get(sku, 0) + quantity
    if not wanted:
        return "ERROR: Order has no items"
    for sku, quantity in wanted.items():
        if STOCK[sku] < quantity:
            return "ERROR: Not enough stock of %s" % sku
    for sku, quantity in wanted.items():
        STOCK[sku] -= quantity
    number = next(SUBMISSIONS)
    WEFULFILLIT_ORDERS[order.get("id")] = {
        "shipped": datetime.date.today(), "tracking": "1Z%s%08d" % (account["merchant_id"], number),
        "number": "WF%06d" % number, "freight": order.findtext("Totals/Shipping") or "0.00"}
    return "XML OK"


def wefulfillit_info(body):
    try:
        root = ET.fromstring(body)
    except ET.ParseError as error:
        return "ERROR: XML could not be read (%s)" % error
    if root.find("Inventory") is not None:
        items = "".join("<ITEM><SKU>%s</SKU><TOTAL>%d</TOTAL></ITEM>" % (sku, total) for sku, total in sorted(STOCK.items()))
        return "<?xml version='1.0' encoding='iso-8859-1'?><INVENTORY>%s</INVENTORY>" % items
    tracking = root.find("Tracking")
    if tracking is None:
        return "ERROR: Unknown request"
    shipped = WEFULFILLIT_ORDERS.get(tracking.get("OrderNumber"))
    if shipped is None:
        return "<NOTRACKING>"
    date = shipped["shipped"]
    return ("<?xml version='1.0' encoding='iso-8859-1'?><TRACKING><SHIPDATE>%d/%d/%s</SHIPDATE>"
            "<TRACKINGNO1>%s</TRACKINGNO1><WEFFREIGHTCHARGE>%s</WEFFREIGHTCHARGE><WEFPACKFEE>1.50</WEFPACKFEE>"
            "<WEFORDNUM>%s</WEFORDNUM></TRACKING>") % (date.month, date.day, date.strftime("%y"), shipped["tracking"],
                                                         shipped["freight"], shipped["number"])


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, content_type, headers=()):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        with LOCK:
            if self.path == "/zenvivel/order":
                self.zenvivel(body)
            elif self.path == "/wefulfillit/order":
                self.answer(200, wefulfillit_submit(body), "text/plain")
            elif self.path == "/wefulfillit/info":
                self.answer(200, wefulfillit_info(body), "text/xml")
            else:
                self.answer(404, "Not found", "text/plain")

    def zenvivel(self, body):
        account = DATA["zenvivel"]
        expected = "Basic " + base64.b64encode(("%s:%s" % (account["user"], account["password"])).encode()).decode()
        if self.headers.get("Authorization") != expected:
            self.answer(401, "Unauthorized", "text/plain", [("WWW-Authenticate", 'Basic realm="ZenviVel"')])
            return
        try:
            request = json.loads(body)
        except ValueError:
            request = {}
        problems = zenvivel_problems(request)
        test = bool(request.get("test"))
        order = request.get("order") or {}
        if not problems and not test:
            ZENVIVEL_ORDERS[order["client_ref"]] = order
        reply = {"success": not problems, "test": test, "valid": "false" if problems else "true",
                 "error": None if not problems else problems[0] if len(problems) == 1 else problems,
                 "update_stock": bool(request.get("update_stock")),
                 "last_order_placed": list(ZENVIVEL_ORDERS)[-1] if ZENVIVEL_ORDERS else ""}
        self.answer(200, json.dumps(reply), "application/json")

    def log_message(self, format, *args):
        sys.stderr.write("%s %s\n" % (self.command, format % args))


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8085
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
