#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server (not the product): a small TDS 7.4 server on 127.0.0.1 for the program's
SaveToDatabase task and SQL Server pages. It answers what the program sends through Microsoft.Data.SqlClient
(pre-login without encryption, a login with SQL Server authentication, SQL batches, sp_executesql calls and
transactions) and hands the statements on to SQLite, one database file <name>.db per database in the data
folder; the login's database is the current one, master (no file) lists the folder's databases.
Only the statement shapes this program sends are translated where SQLite differs: [names], N'...', (max),
ALTER TABLE ... ADD of several columns, IF ... ELSE, EXEC sp_executesql, OBJECT_ID, sysobjects,
INFORMATION_SCHEMA.TABLES/COLUMNS and master..sysdatabases.
Usage: tds_server.py --data <folder> --user <name> --password <password> [--port 1433]
"""
import argparse, datetime, decimal, os, re, socketserver, sqlite3, struct, uuid

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])   # SQL_Latin1_General_CP1_CI_AS
SERVER = 'sqlserver-stand-in'
FIXED = {0x30: 1, 0x32: 1, 0x34: 2, 0x38: 4, 0x7F: 8, 0x3B: 4, 0x3E: 8, 0x3A: 4, 0x3D: 8, 0x7A: 4, 0x3C: 8}
BYTELEN = (0x26, 0x68, 0x6D, 0x6E, 0x6F, 0x24)      # INTN BITN FLTN MONEYN DATETIMN GUID
USHORTLEN = (0xA5, 0xA7, 0xAD, 0xAF, 0xE7, 0xEF)    # varbinary varchar binary char nvarchar nchar
options = None


class SqlError(Exception):
    def __init__(self, number, text, cls=16):
        super().__init__(text)
        self.number, self.text, self.cls = number, text, cls


# ---- TDS values -------------------------------------------------------------------------------------------

def b_varchar(s):
    b = s.encode('utf-16-le')
    return bytes([len(b) // 2]) + b


def us_varchar(s):
    b = s.encode('utf-16-le')
    return struct.pack('<H', len(b) // 2) + b


def token(kind, body):
    return struct.pack('<BH', kind, len(body)) + body


def done(status=0, count=None, kind=0xFD, cmd=0xC1):
    if count is not None and count >= 0:
        status |= 0x10
    return struct.pack('<BHHQ', kind, status, cmd, max(count or 0, 0))


def message(number, text, cls=16, state=1):
    return token(0xAA, struct.pack('<iBB', number, state, cls) + us_varchar(text) + b_varchar(SERVER) + b_varchar('') + struct.pack('<i', 1))


def envchange(kind, new, old):
    return token(0xE3, bytes([kind]) + new + old)


def to_datetime(days, ticks300):
    return datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, milliseconds=round(ticks300 * 10 / 3))


def decode_fixed(kind, raw):
    n = len(raw)
    if kind in (0x30, 0x34, 0x38, 0x7F, 0x26):
        return int.from_bytes(raw, 'little', signed=n != 1)
    if kind in (0x32, 0x68):
        return int(raw[0] != 0)
    if kind in (0x3B, 0x3E, 0x6D):
        return struct.unpack('<f' if n == 4 else '<d', raw)[0]
    if kind in (0x7A, 0x3C, 0x6E):
        units = struct.unpack('<i', raw)[0] if n == 4 else struct.unpack('<i', raw[:4])[0] << 32 | struct.unpack('<I', raw[4:])[0]
        return str(decimal.Decimal(units).scaleb(-4))
    if kind in (0x3A, 0x3D, 0x6F):
        if n == 4:
            days, minutes = struct.unpack('<HH', raw)
            return str(datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, minutes=minutes))
        return str(to_datetime(*struct.unpack('<iI', raw)))
    if kind == 0x24:
        return str(uuid.UUID(bytes_le=raw)).upper()
    raise SqlError(8016, 'Parameter type 0x%02X is not supported.' % kind)


def date_of(raw):
    return datetime.date(1, 1, 1) + datetime.timedelta(days=int.from_bytes(raw, 'little'))


def read_plp(p, i):
    total = struct.unpack_from('<Q', p, i)[0]
    i += 8
    if total == 0xFFFFFFFFFFFFFFFF:
        return None, i
    out = bytearray()
    while True:
        n = struct.unpack_from('<I', p, i)[0]
        i += 4
        if n == 0:
            return bytes(out), i
        out += p[i:i + n]
        i += n


def read_value(p, i):
    """One parameter's TYPE_INFO and value at p[i]; returns the value as SQLite takes it and the next offset."""
    kind = p[i]
    i += 1
    if kind in FIXED:
        return decode_fixed(kind, p[i:i + FIXED[kind]]), i + FIXED[kind]
    if kind in BYTELEN or kind in (0x6A, 0x6C, 0x28, 0x29, 0x2A, 0x2B):
        scale = 0
        if kind in (0x6A, 0x6C):
            scale = p[i + 2]
            i += 3
        elif kind != 0x28:
            scale = p[i]
            i += 1
        n = p[i]
        raw = p[i + 1:i + 1 + n]
        i += 1 + n
        if n == 0:
            return None, i
        if kind in (0x6A, 0x6C):
            value = decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale)
            return str(value if raw[0] else -value), i
        if kind == 0x28:
            return str(date_of(raw)), i
        if kind in (0x29, 0x2A, 0x2B):
            tlen = {0: 3, 1: 3, 2: 3, 3: 4, 4: 4}.get(scale, 5)
            micro = int.from_bytes(raw[:tlen], 'little') * 10 ** 6 // 10 ** scale
            clock = datetime.timedelta(microseconds=micro)
            if kind == 0x29:
                return str((datetime.datetime.min + clock).time()), i
            return str(datetime.datetime.combine(date_of(raw[tlen:tlen + 3]), datetime.time()) + clock), i
        return decode_fixed(kind, raw), i
    if kind in USHORTLEN:
        maxlen = struct.unpack_from('<H', p, i)[0]
        i += 2
        if kind in (0xA7, 0xAF, 0xE7, 0xEF):
            i += 5
        if maxlen == 0xFFFF:
            raw, i = read_plp(p, i)
        else:
            n = struct.unpack_from('<H', p, i)[0]
            raw, i = (None, i + 2) if n == 0xFFFF else (p[i + 2:i + 2 + n], i + 2 + n)
    elif kind in (0x22, 0x23, 0x63):      # image, text, ntext
        i += 4 if kind == 0x22 else 9
        n = struct.unpack_from('<I', p, i)[0]
        raw, i = (None, i + 4) if n == 0xFFFFFFFF else (p[i + 4:i + 4 + n], i + 4 + n)
    else:
        raise SqlError(8016, 'Parameter type 0x%02X is not supported.' % kind)
    if raw is None or kind in (0xA5, 0xAD, 0x22):
        return raw, i
    return raw.decode('utf-16-le' if kind in (0xE7, 0xEF, 0x63) else 'cp1252'), i


# ---- result sets ------------------------------------------------------------------------------------------

def column_kind(values):
    present = [v for v in values if v is not None]
    kinds = {type(v) for v in present}
    if len(kinds) != 1:
        return 'nvarchar'
    kind = kinds.pop()
    if kind is int:
        return 'int' if all(-2 ** 31 <= v < 2 ** 31 for v in present) else 'bigint'
    return {bool: 'bit', float: 'float', decimal.Decimal: 'decimal', datetime.datetime: 'datetime2',
            datetime.date: 'date', bytes: 'varbinary'}.get(kind, 'nvarchar')


def plp(data):
    if data is None:
        return struct.pack('<Q', 0xFFFFFFFFFFFFFFFF)
    out = struct.pack('<Q', len(data))
    if data:
        out += struct.pack('<I', len(data)) + data
    return out + struct.pack('<I', 0)


def nvarchar(value):
    if value is None:
        return b'\xFF\xFF'
    data = str(value).encode('utf-16-le')
    return struct.pack('<H', len(data)) + data


def result_set(names, rows):
    columns = list(zip(*rows)) if rows else [[] for _ in names]
    meta, encoders = b'', []
    for name, values in zip(names, columns):
        kind = column_kind(values)
        if kind == 'nvarchar':
            values = [None if v is None else str(v) for v in values]
            wide = any(len(v) > 4000 for v in values if v is not None)
            info = b'\xE7' + struct.pack('<H', 0xFFFF if wide else 8000) + COLLATION
            enc = (lambda v: plp(None if v is None else str(v).encode('utf-16-le'))) if wide else nvarchar
        elif kind in ('int', 'bigint'):
            size = 4 if kind == 'int' else 8
            info = bytes([0x26, size])
            enc = lambda v, size=size: b'\x00' if v is None else bytes([size]) + v.to_bytes(size, 'little', signed=True)
        elif kind == 'bit':
            info = b'\x68\x01'
            enc = lambda v: b'\x00' if v is None else bytes([1, int(v)])
        elif kind == 'float':
            info = b'\x6D\x08'
            enc = lambda v: b'\x00' if v is None else b'\x08' + struct.pack('<d', v)
        elif kind == 'decimal':
            scale = min(38, max([0] + [-v.as_tuple().exponent for v in values if v is not None]))
            info = bytes([0x6A, 17, 38, scale])
            enc = lambda v, scale=scale: b'\x00' if v is None else \
                bytes([17, int(v >= 0)]) + int(abs(v).scaleb(scale)).to_bytes(16, 'little')
        elif kind == 'datetime2':
            info = b'\x2A\x07'
            enc = lambda v: b'\x00' if v is None else b'\x08' + \
                ((v.hour * 3600 + v.minute * 60 + v.second) * 10 ** 7 + v.microsecond * 10).to_bytes(5, 'little') + \
                (v.date() - datetime.date(1, 1, 1)).days.to_bytes(3, 'little')
        elif kind == 'date':
            info = b'\x28'
            enc = lambda v: b'\x00' if v is None else b'\x03' + (v - datetime.date(1, 1, 1)).days.to_bytes(3, 'little')
        else:
            info = b'\xA5\xFF\xFF'
            enc = plp
        meta += struct.pack('<IH', 0, 0x0001) + info + b_varchar(name)
        encoders.append(enc)
    out = b'\x81' + struct.pack('<H', len(names)) + meta
    for row in rows:
        out += b'\xD1' + b''.join(enc(v) for enc, v in zip(encoders, row))
    return out


def convert(parse):
    def converter(raw):
        try:
            return parse(raw.decode())
        except ValueError:
            return raw.decode()
    return converter


for _name in ('DATETIME2', 'DATETIME', 'SMALLDATETIME'):
    sqlite3.register_converter(_name, convert(datetime.datetime.fromisoformat))
sqlite3.register_converter('DATE', convert(datetime.date.fromisoformat))
for _name in ('DECIMAL', 'NUMERIC', 'MONEY'):
    sqlite3.register_converter(_name, convert(decimal.Decimal))
sqlite3.register_converter('BIT', lambda raw: raw not in (b'0', b''))


# ---- T-SQL to SQLite --------------------------------------------------------------------------------------

TOKEN = re.compile(r"""(?P<ws>\s+|--[^\n]*|/\*.*?\*/)|(?P<str>[Nn]?'(?:[^']|'')*')|(?P<id>\[(?:[^\]]|\]\])*\]|"(?:[^"]|"")*")
    |(?P<param>@[\w#$@]+)|(?P<word>[^\W\d][\w#$@]*|\#[\w#$@]*)|(?P<num>\d+(?:\.\d+)?)|(?P<op>.)""", re.S | re.X)
STATEMENT_WORDS = {'EXEC', 'EXECUTE', 'SELECT', 'INSERT', 'UPDATE', 'DELETE', 'CREATE', 'ALTER', 'DROP'}


def tokenize(sql):
    out = []
    for m in TOKEN.finditer(sql):
        kind, text = m.lastgroup, m.group()
        if kind == 'ws':
            continue
        if kind == 'str':
            text = text[text.index("'") + 1:-1].replace("''", "'")
        elif kind == 'id':
            text = text[1:-1].replace(text[-1] * 2, text[-1])
        elif kind == 'word' and text.startswith('#'):
            kind = 'id'
        out.append((kind, text))
    return out


def is_word(tok, *names):
    return tok is not None and tok[0] == 'word' and tok[1].upper() in names


def top_level(toks, test):
    """Indexes of the tokens outside parentheses that pass test."""
    depth, found = 0, []
    for n, tok in enumerate(toks):
        if tok == ('op', '('):
            depth += 1
        elif tok == ('op', ')'):
            depth -= 1
        elif depth == 0 and test(tok):
            found.append(n)
    return found


def split_at(toks, positions):
    bounds = [-1] + positions + [len(toks)]
    return [toks[a + 1:b] for a, b in zip(bounds, bounds[1:]) if toks[a + 1:b]]


def quote(text, mark="'"):
    return mark + text.replace(mark, mark * 2) + mark


class Session:
    def __init__(self, database):
        self.database = database
        self.transaction = 0
        path = None if database.lower() == 'master' else database_path(database)
        self.db = sqlite3.connect(path or ':memory:', isolation_level=None, timeout=30,
                                  detect_types=sqlite3.PARSE_DECLTYPES, check_same_thread=False)
        self.db.create_function('OBJECT_ID', 1, self.object_id)

    def object_id(self, name):
        name = (name or '').split('.')[-1].strip('[]')
        row = self.db.execute("SELECT rowid FROM sqlite_master WHERE type IN ('table', 'view') AND name = ? COLLATE NOCASE",
                              (name,)).fetchone()
        return row[0] if row else None

    def batch(self, sql, params):
        """Runs every statement of sql; returns a list of (column names, rows) or (None, row count)."""
        results, toks = [], tokenize(sql)
        for statement in split_at(toks, top_level(toks, lambda t: t == ('op', ';'))):
            results += self.statement(statement, params)
        return results

    def statement(self, toks, params):
        first = toks[0]
        if is_word(first, 'IF'):
            start = top_level(toks, lambda t: is_word(t, *STATEMENT_WORDS))[0]
            otherwise = top_level(toks, lambda t: is_word(t, 'ELSE'))
            condition = self.sql(toks[1:start], params)
            if self.db.execute('SELECT CASE WHEN ' + condition + ' THEN 1 ELSE 0 END', params).fetchone()[0]:
                return self.statement(toks[start:otherwise[0]] if otherwise else toks[start:], params)
            return self.statement(toks[otherwise[0] + 1:], params) if otherwise else []
        if is_word(first, 'EXEC', 'EXECUTE'):
            return self.execute_procedure(toks[1:], params)
        if is_word(first, 'ALTER') and len(toks) > 3 and is_word(toks[1], 'TABLE'):
            add = top_level(toks, lambda t: is_word(t, 'ADD'))
            if add and not is_word(toks[add[0] + 1], 'COLUMN'):
                head = toks[:add[0] + 1] + [('word', 'COLUMN')]
                results = []
                for column in split_at(toks[add[0] + 1:], top_level(toks[add[0] + 1:], lambda t: t == ('op', ','))):
                    results += self.statement(head + column, params)
                return results
        return [self.run(self.sql(toks, params), params)]

    def execute_procedure(self, toks, params):
        name = toks[0][1].split('.')[-1].lower()
        args = split_at(toks[1:], top_level(toks[1:], lambda t: t == ('op', ',')))
        if name != 'sp_executesql' or not args or args[0][0][0] != 'str':
            raise SqlError(2812, "Could not find stored procedure '%s'." % toks[0][1])
        inner = {}
        for arg in args[2:]:
            source = arg[-1]
            value = params.get(source[1][1:]) if source[0] == 'param' else source[1]
            inner[arg[0][1][1:]] = int(value) if source[0] == 'num' and value.isdigit() else value
        return self.batch(args[0][0][1], inner)

    def sql(self, toks, params):
        """The SQLite text of one statement's tokens."""
        out, n = [], 0
        names = {key.lower(): key for key in params}
        while n < len(toks):
            kind, text = toks[n]
            up = text.upper() if kind == 'word' else None
            ahead = [t[1].upper() for t in toks[n + 1:n + 4]]
            if up == 'INFORMATION_SCHEMA' and ahead[:2] in (['.', 'TABLES'], ['.', 'COLUMNS']):
                out.append(self.tables() if ahead[1] == 'TABLES' else
                           "(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION "
                           "FROM sqlite_master AS m JOIN pragma_table_info(m.name) AS p WHERE m.type = 'table')")
                n += 3
                continue
            if up == 'MASTER' and ahead == ['.', '.', 'SYSDATABASES']:
                n += 3
                up = 'SYSDATABASES'
            if up == 'SYSDATABASES':
                out.append(databases())
            elif up == 'SYSOBJECTS':
                out.append("(SELECT rowid AS id, name, CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS xtype "
                           "FROM sqlite_master WHERE type IN ('table', 'view'))")
            elif kind == 'op' and text == '(' and ahead[:2] == ['MAX', ')']:
                n += 2
            elif kind == 'str':
                out.append(quote(text))
            elif kind == 'id':
                out.append(quote(text, '"'))
            elif kind == 'param':
                if text[1:].lower() not in names:
                    raise SqlError(137, 'Must declare the scalar variable "%s".' % text)
                out.append('@' + names[text[1:].lower()])
            else:
                out.append(text)
            n += 1
        return ' '.join(out)

    def tables(self):
        return ("(SELECT %s AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, "
                "CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM sqlite_master "
                "WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%%')" % quote(self.database))

    def run(self, sql, params):
        cursor = self.db.execute(sql, params)
        if cursor.description is None:
            return None, cursor.rowcount
        return [d[0] for d in cursor.description], cursor.fetchall()


def sql_error(e):
    text = str(e)
    for pattern, number, form in ((r'no such table: (?:\w+\.)?(.*)', 208, "Invalid object name '%s'."),
                                  (r'no such column: (.*)', 207, "Invalid column name '%s'."),
                                  (r'table "?(.*?)"? already exists', 2714, "There is already an object named '%s' in the database."),
                                  (r'duplicate column name: (.*)', 2705, 'Column names in each table must be unique. Column name \'%s\' is specified more than once.')):
        m = re.match(pattern, text)
        if m:
            return SqlError(number, form % m.group(1))
    return SqlError(102 if 'syntax error' in text else 50000, text)


def database_path(name):
    for entry in sorted(os.listdir(options.data)):
        if entry.lower() == name.lower() + '.db':
            return os.path.join(options.data, entry)
    return None


def databases():
    rows = ['(%s, %d, %s)' % (quote(entry[:-3]), n + 5, quote(str(datetime.datetime.fromtimestamp(
        os.path.getmtime(os.path.join(options.data, entry))).replace(microsecond=0))))
        for n, entry in enumerate(sorted(os.listdir(options.data))) if entry.endswith('.db')]
    if not rows:
        return '(SELECT NULL AS name, NULL AS dbid, NULL AS crdate WHERE 0)'
    return '(SELECT column1 AS name, column2 AS dbid, column3 AS crdate FROM (VALUES %s))' % ', '.join(rows)


# ---- the connection ---------------------------------------------------------------------------------------

class Connection(socketserver.BaseRequestHandler):
    packet_size = 4096
    session = None

    def receive(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def read_message(self):
        payload, first = b'', None
        while True:
            kind, status, length = struct.unpack('>BBH', self.receive(4))
            self.receive(4)
            payload += self.receive(length - 8)
            first = (kind, status) if first is None else first
            if status & 0x01:
                return first[0], first[1], payload

    def send(self, payload):
        room = self.packet_size - 8
        parts = [payload[n:n + room] for n in range(0, len(payload), room)] or [b'']
        self.request.sendall(b''.join(struct.pack('>BBHHBB', 0x04, int(n == len(parts) - 1), len(part) + 8, 0x35, (n + 1) % 256, 0) + part
                                      for n, part in enumerate(parts)))

    def handle(self):
        try:
            while True:
                kind, status, payload = self.read_message()
                if kind == 0x12:
                    self.send(self.prelogin())
                elif kind == 0x10:
                    answer, ok = self.login(payload)
                    self.send(answer)
                    if not ok:
                        return
                elif self.session is None:
                    return
                else:
                    if status & 0x18 and self.session.transaction:
                        self.session.db.execute('ROLLBACK')
                        self.session.transaction = 0
                    self.send(self.request_answer(kind, payload))
        except (EOFError, ConnectionError):
            pass
        finally:
            if self.session is not None:
                self.session.db.close()

    def prelogin(self):
        # VERSION 16.0.1000, ENCRYPTION not supported, INSTOPT, THREADID, MARS off
        fields = [(0, bytes([16, 0, 0x03, 0xE8, 0, 0])), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        offset, head, data = 5 * len(fields) + 1, b'', b''
        for kind, value in fields:
            head += struct.pack('>BHH', kind, offset + len(data), len(value))
            data += value
        return head + b'\xFF' + data

    def login(self, p):
        self.packet_size = max(512, min(32767, struct.unpack_from('<I', p, 8)[0]))

        def field(pos):
            offset, count = struct.unpack_from('<HH', p, pos)
            return p[offset:offset + 2 * count]
        user = field(40).decode('utf-16-le')
        password = bytes(((b ^ 0xA5) >> 4) | (((b ^ 0xA5) & 0x0F) << 4) for b in field(44)).decode('utf-16-le')
        database = field(68).decode('utf-16-le') or 'master'
        if p[25] & 0x80:
            return message(18452, 'Login failed. The login is from an untrusted domain and cannot be used with '
                                  'Integrated authentication.', 14) + done(0x02), False
        if user != options.user or password != options.password:
            return message(18456, "Login failed for user '%s'." % user, 14) + done(0x02), False
        if database.lower() != 'master' and database_path(database) is None:
            return message(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11) + \
                message(18456, "Login failed for user '%s'." % user, 14) + done(0x02), False
        self.session = Session(database)
        size = str(self.packet_size)
        return (envchange(1, b_varchar(database), b_varchar('master')) + envchange(7, bytes([5]) + COLLATION, b'\x00') +
                envchange(2, b_varchar('us_english'), b_varchar('')) +
                token(0xAD, b'\x01' + bytes([0x74, 0, 0, 0x04]) + b_varchar(SERVER) + bytes([16, 0, 0x03, 0xE8])) +
                envchange(4, b_varchar(size), b_varchar(size)) + done()), True

    def request_answer(self, kind, p):
        if kind == 0x06:
            return done(0x20)
        body = p[struct.unpack_from('<I', p, 0)[0]:]    # after ALL_HEADERS
        if kind == 0x0E:
            return self.transaction_request(body)
        if kind == 0x01:
            return self.answer(lambda: self.session.batch(body.decode('utf-16-le'), {}), 0xFD)
        if kind == 0x03:
            return self.answer(lambda: self.rpc(body), 0xFF) + struct.pack('<Bi', 0x79, 0) + done(kind=0xFE, cmd=0xE0)
        return message(50000, 'Request type %d is not supported.' % kind) + done(0x02)

    def answer(self, work, kind):
        """The tokens of a batch (DONE) or of an sp_executesql call (DONEINPROC); only a batch's last DONE is final."""
        results = []
        try:
            for names, rows in work():
                results.append((result_set(names, rows), len(rows), 0xC1, 0) if names is not None else (b'', rows, 0xC3, 0))
        except Exception as e:
            e = e if isinstance(e, SqlError) else sql_error(e)
            results.append((message(e.number, e.text, e.cls), None, 0xC1, 0x02))
        out = b''
        for n, (tokens, count, cmd, error) in enumerate(results):
            more = 0x01 if kind == 0xFF or n < len(results) - 1 else 0
            out += tokens + done(more | error, count, kind, cmd)
        return out or done(kind=kind)

    def rpc(self, p):
        count = struct.unpack_from('<H', p, 0)[0]
        if count == 0xFFFF:
            procedure, i = {10: 'sp_executesql'}.get(struct.unpack_from('<H', p, 2)[0], 'procedure'), 4
        else:
            procedure, i = p[2:2 + 2 * count].decode('utf-16-le'), 2 + 2 * count
        i += 2
        values = []
        while i < len(p) and p[i] not in (0x80, 0xFF):
            name = p[i + 1:i + 1 + 2 * p[i]].decode('utf-16-le')
            value, i = read_value(p, i + 2 + 2 * p[i])
            values.append((name, value))
        if procedure.lower() != 'sp_executesql' or not values:
            raise SqlError(2812, "Could not find stored procedure '%s'." % procedure)
        return self.session.batch(values[0][1], {name.lstrip('@'): value for name, value in values[2:]})

    def transaction_request(self, p):
        request = struct.unpack_from('<H', p, 0)[0]
        session = self.session
        if request == 5:                                  # TM_BEGIN_XACT
            session.db.execute('BEGIN')
            session.transaction = id(session) & 0xFFFFFFFF
            return envchange(8, b'\x08' + struct.pack('<Q', session.transaction), b'\x00') + done()
        if request in (7, 8):                             # TM_COMMIT_XACT, TM_ROLLBACK_XACT
            old = struct.pack('<Q', session.transaction)
            if session.transaction:
                session.db.execute('COMMIT' if request == 7 else 'ROLLBACK')
            session.transaction = 0
            return envchange(9 if request == 7 else 10, b'\x00', b'\x08' + old) + done()
        return message(50000, 'Transaction request %d is not supported.' % request) + done(0x02)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    parser = argparse.ArgumentParser(description='SQL Server stand-in: TDS on 127.0.0.1, statements run on SQLite.')
    parser.add_argument('--data', required=True, help='folder of the databases (<name>.db)')
    parser.add_argument('--user', required=True)
    parser.add_argument('--password', required=True)
    parser.add_argument('--port', type=int, default=1433)
    options = parser.parse_args()
    os.makedirs(options.data, exist_ok=True)
    with Server(('127.0.0.1', options.port), Connection) as server:
        server.serve_forever()
