#!/usr/bin/python3
"""SQL Server stand-in: a small server that speaks SQL Server's protocol (TDS 7.4, what the managed
SqlClient of Mono speaks, in clear text) on 127.0.0.1 and hands every login and call on to PostgreSQL.

- LOGIN7 opens a PostgreSQL connection with the same user, password and database; a refusal goes
  back as error 18456.
- An RPC call of a stored procedure runs as SELECT * FROM name(param => value, ...) (names lower-cased,
  "dbo." and brackets dropped); parameters flagged "use the default", and output parameters, are left
  out. sp_executesql and
  SQL batches run their text, with @name parameters passed as values.
- Result sets go back typed as the callers cast them: integer as INTN, numeric as DECIMALN, uuid as
  GUID, text as NVARCHAR, timestamp as DATETIMEN, boolean as BITN. Output parameters come from the
  function's OUT columns of the same name. A PostgreSQL error goes back as an ERROR token.

Usage: /usr/bin/python3 stubs/tds_server.py [port]   (default 1433; PGHOST/PGPORT name PostgreSQL)
"""
import datetime
import decimal
import os
import re
import socketserver
import struct
import sys
import uuid

import psycopg2

PG_HOST = os.environ.get("PGHOST", "127.0.0.1")
PG_PORT = os.environ.get("PGPORT", "5432")
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
TDS_VERSION = b"\x74\x00\x00\x04"
EPOCH = datetime.datetime(1900, 1, 1)

# PostgreSQL type oids
VOID, BOOL, INT4, NUMERIC, UUID, TIMESTAMP = 2278, 16, 23, 1700, 2950, 1114


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(token, status=0, count=0):
    return struct.pack("<BHHQ", token, status, 0, count)


def error_token(number, message, klass=16, state=1):
    body = struct.pack("<iBB", number, state, klass) + us_varchar(message) + b_varchar("tds-stand-in") \
        + b_varchar("") + struct.pack("<i", 0)
    return struct.pack("<BH", 0xAA, len(body)) + body


class Reader:
    def __init__(self, data):
        self.data = data
        self.pos = 0

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        values = struct.unpack_from("<" + fmt, self.data, self.pos)
        self.pos += struct.calcsize("<" + fmt)
        return values if len(values) > 1 else values[0]

    def b_varchar(self):
        return self.take(self.unpack("B") * 2).decode("utf-16-le")

    def plp(self):
        total = self.unpack("Q")
        if total == 0xFFFFFFFFFFFFFFFF:
            return None
        parts = []
        while True:
            size = self.unpack("I")
            if size == 0:
                return b"".join(parts)
            parts.append(self.take(size))

    def type_info(self):
        """Reads a parameter's TYPE_INFO; returns (type, max length, scale)."""
        kind = self.unpack("B")
        if kind in (0xE7, 0xA7, 0xAF):
            size = self.unpack("H")
            self.take(5)
            return kind, size, 0
        if kind in (0x6A, 0x6C):
            size, _, scale = self.unpack("BBB")
            return kind, size, scale
        return kind, self.unpack("B"), 0

    def value(self, kind, size, scale):
        if kind in (0xE7, 0xA7, 0xAF):
            if size == 0xFFFF:
                raw = self.plp()
            else:
                length = self.unpack("H")
                raw = None if length == 0xFFFF else self.take(length)
            if raw is None:
                return raw
            return raw.decode("utf-16-le" if kind == 0xE7 else "cp1252")
        length = self.unpack("B")
        if length == 0:
            return None
        raw = self.take(length)
        if kind == 0x26:
            return int.from_bytes(raw, "little", signed=True)
        if kind == 0x68:
            return raw[0] != 0
        if kind == 0x6D:
            return struct.unpack("<f" if length == 4 else "<d", raw)[0]
        if kind == 0x24:
            return str(uuid.UUID(bytes_le=raw))
        if kind in (0x6A, 0x6C):
            magnitude = decimal.Decimal(int.from_bytes(raw[1:], "little")).scaleb(-scale)
            return magnitude if raw[0] == 1 else -magnitude
        if kind == 0x6F:
            if length == 4:
                days, minutes = struct.unpack("<HH", raw)
                return EPOCH + datetime.timedelta(days=days, minutes=minutes)
            days, ticks = struct.unpack("<iI", raw)
            return EPOCH + datetime.timedelta(days=days, milliseconds=ticks * 10 / 3)
        raise ValueError("parameter type 0x%02X is not handled" % kind)


def column_meta(oid, values):
    """TYPE_INFO of a result column, and the function that writes one of its values."""
    if oid == INT4:
        return b"\x26\x04", lambda v: b"\x00" if v is None else b"\x04" + struct.pack("<i", v)
    if oid == BOOL:
        return b"\x68\x01", lambda v: b"\x00" if v is None else b"\x01" + bytes([1 if v else 0])
    if oid == UUID:
        return b"\x24\x10", lambda v: b"\x00" if v is None else b"\x10" + uuid.UUID(str(v)).bytes_le
    if oid == NUMERIC:
        scale = max([0] + [-v.as_tuple().exponent for v in values if v is not None and v.is_finite()])
        scale = min(scale, 38)

        def write_decimal(v):
            if v is None:
                return b"\x00"
            unscaled = int(abs(v).scaleb(scale).to_integral_value())
            return b"\x11" + bytes([0 if v < 0 else 1]) + unscaled.to_bytes(16, "little")
        return bytes([0x6A, 17, 38, scale]), write_decimal
    if oid == TIMESTAMP:
        def write_datetime(v):
            if v is None:
                return b"\x00"
            days = (v.date() - EPOCH.date()).days
            seconds = v.hour * 3600 + v.minute * 60 + v.second + v.microsecond / 1e6
            ticks = int(round(seconds * 300))
            if ticks >= 300 * 86400:
                days, ticks = days + 1, 0
            return b"\x08" + struct.pack("<iI", days, ticks)
        return b"\x6F\x08", write_datetime

    def write_text(v):
        if v is None:
            return b"\xff" * 8
        data = (v if isinstance(v, str) else str(v)).encode("utf-16-le")
        return struct.pack("<Q", len(data)) + (struct.pack("<I", len(data)) + data if data else b"") + b"\x00" * 4
    return b"\xE7\xff\xff" + COLLATION, write_text


class Session(socketserver.BaseRequestHandler):
    packet_size = 4096

    def handle(self):
        self.pg = None
        try:
            while True:
                kind, payload = self.read_message()
                if kind is None:
                    break
                if kind == 0x12:
                    self.send(0x04, self.prelogin_answer())
                elif kind == 0x10:
                    if not self.login(payload):
                        break
                elif kind == 0x01:
                    self.send(0x04, self.run_batch(payload))
                elif kind == 0x03:
                    self.send(0x04, self.run_rpc(payload))
                elif kind == 0x06:
                    self.send(0x04, done(0xFD, 0x0020))
                else:
                    self.send(0x04, done(0xFD))
        except (ConnectionError, OSError):
            pass
        finally:
            if self.pg is not None:
                self.pg.close()

    def read_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise ConnectionError()
            data += chunk
        return data

    def read_message(self):
        payload = b""
        while True:
            try:
                header = self.read_exact(8)
            except ConnectionError:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            payload += self.read_exact(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, kind, data):
        room = self.packet_size - 8
        chunks = [data[i:i + room] for i in range(0, len(data), room)] or [b""]
        for number, chunk in enumerate(chunks):
            last = number == len(chunks) - 1
            header = struct.pack(">BBHHBB", kind, 0x01 if last else 0x00, len(chunk) + 8, 0, (number + 1) % 256, 0)
            self.request.sendall(header + chunk)

    @staticmethod
    def prelogin_answer():
        # VERSION, ENCRYPTION (not supported: the session stays in clear text), INSTOPT, THREADID, MARS
        options = [(0x00, b"\x0f\x00\x07\xd0\x00\x00"), (0x01, b"\x02"), (0x02, b"\x00"), (0x03, b""), (0x04, b"\x00")]
        offset = len(options) * 5 + 1
        head, body = b"", b""
        for token, value in options:
            head += struct.pack(">BHH", token, offset + len(body), len(value))
            body += value
        return head + b"\xff" + body

    def login(self, payload):
        self.packet_size = max(512, struct.unpack_from("<I", payload, 8)[0])

        def field(at, password=False):
            offset, count = struct.unpack_from("<HH", payload, at)
            raw = bytearray(payload[offset:offset + count * 2])
            if password:
                raw = bytearray((((b ^ 0xA5) & 0x0F) << 4) | ((b ^ 0xA5) >> 4) for b in raw)
            return raw.decode("utf-16-le")
        user, password, database = field(40), field(44, True), field(68)
        try:
            self.pg = psycopg2.connect(host=PG_HOST, port=PG_PORT, user=user, password=password,
                                       dbname=database or user, connect_timeout=10)
            self.pg.autocommit = True
        except psycopg2.Error:
            self.send(0x04, error_token(18456, "Login failed for user '%s'." % user, 14) + done(0xFD, 0x0002))
            return False
        ack_body = b"\x01" + TDS_VERSION + b_varchar("TDS stand-in") + b"\x0f\x00\x07\xd0"
        answer = struct.pack("<BH", 0xAD, len(ack_body)) + ack_body
        for env_type, new, old in ((1, b_varchar(database), b_varchar("master")),
                                   (7, bytes([5]) + COLLATION, b"\x00"),
                                   (4, b_varchar(str(self.packet_size)), b_varchar("4096"))):
            body = bytes([env_type]) + new + old
            answer += struct.pack("<BH", 0xE3, len(body)) + body
        self.send(0x04, answer + done(0xFD))
        return True

    @staticmethod
    def skip_headers(payload):
        return payload[struct.unpack_from("<I", payload, 0)[0]:]

    def run_batch(self, payload):
        text = self.skip_headers(payload).decode("utf-16-le")
        return self.execute(text.replace("%", "%%"), [], {}, 0xFD)

    def run_rpc(self, payload):
        reader = Reader(self.skip_headers(payload))
        name_len = reader.unpack("H")
        if name_len == 0xFFFF:
            name = {10: "sp_executesql"}.get(reader.unpack("H"), "")
        else:
            name = reader.take(name_len * 2).decode("utf-16-le")
        reader.unpack("H")
        params = []
        while reader.pos < len(reader.data) and reader.data[reader.pos] not in (0x80, 0xFF, 0xFE):
            pname = reader.b_varchar()
            status = reader.unpack("B")
            kind, size, scale = reader.type_info()
            params.append((pname, status, reader.value(kind, size, scale)))
        outputs = [(ordinal, p[0]) for ordinal, p in enumerate(params) if p[1] & 0x01]
        if name.lower() == "sp_executesql":
            sql = params[0][2]
            values = {p[0].lstrip("@").lower(): p[2] for p in params[2:]}
            sql = re.sub(r"@(\w+)", lambda m: "%%(%s)s" % m.group(1).lower(), sql.replace("%", "%%"))
            return self.execute(sql, [], values, 0xFE)
        proc = name.replace("[", "").replace("]", "").lower()
        if proc.startswith("dbo."):
            proc = proc[4:]
        given = [p for p in params if not p[1] & 0x03]
        args = ", ".join("%s => %%s" % p[0].lstrip("@").lower() for p in given)
        return self.execute("SELECT * FROM %s(%s)" % (proc, args), [p[2] for p in given], None, 0xFE, outputs)

    def execute(self, sql, args, named, done_token, outputs=()):
        try:
            with self.pg.cursor() as cur:
                cur.execute(sql, named if named is not None else args)
                if cur.description is None:
                    return done(done_token, 0x0010, max(cur.rowcount, 0))
                rows = cur.fetchall()
                columns = cur.description
        except psycopg2.Error as error:
            message = error.diag.message_primary or str(error).strip()
            return error_token(50000, message) + done(done_token, 0x0002)
        answer = b""
        names = [c.name.lower() for c in columns]
        for ordinal, output in outputs:
            key = output.lstrip("@").lower()
            if key in names and rows:
                i = names.index(key)
                meta, write = column_meta(columns[i].type_code, [rows[0][i]])
                answer += struct.pack("<BH", 0xAC, ordinal) + b_varchar(output) + b"\x01" \
                    + struct.pack("<IH", 0, 0) + meta + write(rows[0][i])
        if columns[0].type_code == VOID:
            return answer + done(done_token, 0x0010, len(rows))
        metas = [column_meta(c.type_code, [r[i] for r in rows]) for i, c in enumerate(columns)]
        result = struct.pack("<BH", 0x81, len(columns))
        for column, (meta, _) in zip(columns, metas):
            result += struct.pack("<IH", 0, 0x0001 | 0x0008) + meta + b_varchar(column.name)
        for row in rows:
            result += b"\xD1" + b"".join(write(value) for (_, write), value in zip(metas, row))
        return result + answer + done(done_token, 0x0010, len(rows))


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 1433
    with Server(("127.0.0.1", port), Session) as server:
        server.serve_forever()
