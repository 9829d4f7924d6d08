#!/usr/bin/env python3
"""Stand-in for the site's SQL Server: a TDS 7.4 server on 127.0.0.1:1433 that hands each statement to
SQLite, with only what the site's SQL needs: PRELOGIN without encryption, LOGIN7 (any login), SQL
batches, RPC sp_executesql, result sets, row counts and failures as SQL errors. Datetimes are stored
as 'yyyy-mm-dd hh:mm:ss' text, so that range comparisons hold, and come back as datetimes.
Usage: sqlserver.py DATABASE_FILE SCHEMA_FILE (the schema, batches split by GO lines, makes a new database)"""
import datetime, os, re, socketserver, sqlite3, struct, sys, threading

EPOCH = datetime.datetime(1900, 1, 1)
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General, case-insensitive
lock = threading.Lock()


DATE = re.compile(r'\s*(\d{1,2})([./])(\d{1,2})\2(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2}))?)?\s*')


def as_datetime(value):
    """Reads a date string as SQL Server reads it for a DATETIME: day.month.year, in this server's date
    order; month/day/year is how Mono's SqlDataSource sends a DbType.DateTime parameter, as text in the
    invariant culture. Other strings stay as they are."""
    m = isinstance(value, str) and DATE.fullmatch(value)
    if not m:
        return value
    first, separator, other, year, hour, minute, seconds = m.groups()
    day, month = (first, other) if separator == "." else (other, first)
    return str(datetime.datetime(int(year), int(month), int(day), int(hour or 0), int(minute or 0), int(seconds or 0)))


def open_database(path, schema):
    new = not os.path.exists(path)
    db = sqlite3.connect(path, check_same_thread=False, detect_types=sqlite3.PARSE_DECLTYPES)
    if new:
        for batch in re.split(r'(?im)^\s*GO\s*$', open(schema).read()):
            db.executescript(batch)
    return db


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(token, status, count=0):
    return struct.pack('<BHHQ', token, status, 0, count)


def error(message, number=50000):
    body = struct.pack('<iBB', number, 1, 16) + us_varchar(message) + b_varchar('sqlserver') + b_varchar('') + struct.pack('<i', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def read_value(data, pos):
    """Reads one RPC parameter's TYPE_INFO and value, of the types the site sends; returns (value, next position)."""
    kind = data[pos]
    if kind == 0xE7:  # nvarchar: maximum length, collation, then the value's length and UTF-16 text
        size, = struct.unpack_from('<H', data, pos + 8)
        if size == 0xFFFF:
            return None, pos + 10
        return data[pos + 10:pos + 10 + size].decode('utf-16-le'), pos + 10 + size
    if kind == 0x6F:  # datetimeN: maximum length, then the value's length, days since 1900 and 1/300 s ticks
        size = data[pos + 2]
        if size == 0:
            return None, pos + 3
        days, ticks = struct.unpack_from('<iI', data, pos + 3)
        return str(EPOCH + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))), pos + 3 + size
    raise ValueError(f'parameter type 0x{kind:02X} is not supported')


def encode(value, kind):
    if value is None:
        return b'\xff\xff' if kind == 0xE7 else b'\x00'
    if kind == 0x6F:
        delta = value - EPOCH
        return struct.pack('<BiI', 8, delta.days, round((delta.seconds + delta.microseconds / 1e6) * 300))
    if kind == 0x6D:
        return struct.pack('<Bd', 8, value)
    if kind == 0x26:
        return struct.pack('<Bq', 8, value)
    raw = str(value).encode('utf-16-le')
    return struct.pack('<H', len(raw)) + raw


def result_set(names, rows):
    kinds = []
    for i in range(len(names)):
        sample = next((row[i] for row in rows if row[i] is not None), None)
        kinds.append(0x6F if isinstance(sample, datetime.datetime) else 0x6D if isinstance(sample, float)
                     else 0x26 if isinstance(sample, int) else 0xE7)
    out = bytearray(struct.pack('<BH', 0x81, len(names)))
    for name, kind in zip(names, kinds):
        out += struct.pack('<IHB', 0, 1, kind)
        out += struct.pack('<H', 8000) + COLLATION if kind == 0xE7 else b'\x08'
        out += b_varchar(name)
    for row in rows:
        out.append(0xD1)
        for value, kind in zip(row, kinds):
            out += encode(value, kind)
    return bytes(out)


class Session(socketserver.StreamRequestHandler):
    def send(self, payload):
        size = 4096 - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        for n, chunk in enumerate(chunks, 1):
            self.wfile.write(struct.pack('>BBHHBB', 4, n == len(chunks), len(chunk) + 8, 0, n % 256, 0) + chunk)
        self.wfile.flush()

    def receive(self):
        message = b''
        while True:
            header = self.rfile.read(8)
            if len(header) < 8:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            message += self.rfile.read(length - 8)
            if status & 1:
                return kind, message

    def execute(self, sql, params, final):
        try:
            with lock:
                cursor = self.server.db.execute(sql, {name: as_datetime(value) for name, value in params.items()})
                rows = cursor.fetchall()
                self.server.db.commit()
            names = [d[0] for d in cursor.description] if cursor.description else None
            count = len(rows) if names else max(cursor.rowcount, 0)
            return (result_set(names, rows) if names else b'') + done(final, 0x10, count)
        except (sqlite3.Error, ValueError) as e:
            return error(str(e)) + done(final, 0x02)

    def handle(self):
        while True:
            kind, data = self.receive()
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: version, then encryption not supported
                self.send(bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2]))
            elif kind == 0x10:  # LOGIN7
                ack = bytes([1, 0x74, 0, 0, 4]) + b_varchar('Microsoft SQL Server') + bytes([11, 0, 0, 0])
                env = bytes([7, 5]) + COLLATION + b'\x00'
                self.send(struct.pack('<BH', 0xE3, len(env)) + env + struct.pack('<BH', 0xAD, len(ack)) + ack + done(0xFD, 0))
            elif kind == 0x01:  # SQL batch
                self.send(self.execute(data[struct.unpack_from('<I', data)[0]:].decode('utf-16-le'), {}, 0xFD))
            elif kind == 0x03:  # RPC: only sp_executesql
                pos = struct.unpack_from('<I', data)[0]
                if data[pos:pos + 4] != b'\xff\xff\x0a\x00':
                    self.send(error('only sp_executesql is served') + done(0xFE, 0x02))
                    continue
                pos += 6
                values = []  # the statement, the parameters' declaration, then the parameters
                try:
                    while pos < len(data):
                        name = data[pos + 1:pos + 1 + 2 * data[pos]].decode('utf-16-le').lstrip('@')
                        value, pos = read_value(data, pos + 2 + 2 * data[pos])
                        values.append((name, value))
                except ValueError as e:
                    self.send(error(str(e)) + done(0xFE, 0x02))
                    continue
                statement, params = values[0][1], dict(values[2:])
                self.send(self.execute(statement, params, 0xFF) + bytes([0x79, 0, 0, 0, 0]) + done(0xFE, 0))
            elif kind == 0x06:  # attention
                self.send(done(0xFD, 0x20))


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = allow_reuse_address = True


if __name__ == '__main__':
    sqlite3.register_converter('DATETIME', lambda raw: datetime.datetime.fromisoformat(raw.decode()))
    server = Server(('127.0.0.1', 1433), Session)
    server.db = open_database(sys.argv[1], sys.argv[2])
    server.serve_forever()
