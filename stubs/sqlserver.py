#!/usr/bin/env python3
# SQL Server 的替身(stub):SQL Server 在本机无法安装,这里只讲 System.Data.SqlClient 用到的那部分
# TDS 7.4 协议(PRELOGIN、LOGIN7、SQL 批处理、RPC sp_executesql、事务请求),真正的查询交给 SQLite。
# 用法:python3 stubs/sqlserver.py 端口 建库脚本.sql
import datetime, os, socketserver, sqlite3, struct, sys, tempfile

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS
PACKET = 4096


def bvarchar(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def envchange(kind, new=b'', old=b''):
    body = bytes([kind, len(new)]) + new + bytes([len(old)]) + old
    return b'\xe3' + struct.pack('<H', len(body)) + body


def envchange_text(kind, new):
    body = bytes([kind]) + bvarchar(new) + b'\x00'
    return b'\xe3' + struct.pack('<H', len(body)) + body


def done(status=0, count=0, token=0xFD):
    return struct.pack('<BHHQ', token, status, 0, count)


def error(message):
    body = struct.pack('<iBB', 50000, 1, 16) + struct.pack('<H', len(message)) + message.encode('utf-16-le') \
        + bvarchar('stub') + bvarchar('') + struct.pack('<i', 1)
    return b'\xaa' + struct.pack('<H', len(body)) + body


def split_statements(sql):
    statements, current = [], ''
    for ch in sql:
        current += ch
        if ch == ';' and sqlite3.complete_statement(current):
            statements.append(current)
            current = ''
    if current.strip():
        statements.append(current)
    return statements


def column_type(values):
    values = [v for v in values if v is not None]
    if any(isinstance(v, str) for v in values) or not values:
        return 'str'
    if any(isinstance(v, bytes) for v in values):
        return 'bytes'
    if any(isinstance(v, float) for v in values):
        return 'float'
    return 'int' if all(-2**31 <= v < 2**31 for v in values) else 'bigint'


def plp(data):
    if data is None:
        return b'\xff' * 8
    return struct.pack('<QI', len(data), len(data)) + data + (struct.pack('<I', 0) if data else b'')


def result_set(names, rows):
    kinds = [column_type([r[i] for r in rows]) for i in range(len(names))]
    out = b'\x81' + struct.pack('<H', len(names))
    for name, kind in zip(names, kinds):
        out += struct.pack('<IH', 0, 0x01)
        out += {'int': b'\x26\x04', 'bigint': b'\x26\x08', 'float': b'\x6d\x08',
                'bytes': b'\xa5\xff\xff', 'str': b'\xe7\xff\xff' + COLLATION}[kind]
        out += bvarchar(name)
    for row in rows:
        out += b'\xd1'
        for value, kind in zip(row, kinds):
            if kind in ('int', 'bigint'):
                size = 4 if kind == 'int' else 8
                out += b'\x00' if value is None else bytes([size]) + int(value).to_bytes(size, 'little', signed=True)
            elif kind == 'float':
                out += b'\x00' if value is None else b'\x08' + struct.pack('<d', value)
            elif kind == 'bytes':
                out += plp(None if value is None else bytes(value))
            else:
                out += plp(None if value is None else str(value).encode('utf-16-le'))
    return out


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize('<' + fmt)))[0]

    def text(self, chars):
        return self.take(chars * 2).decode('utf-16-le')

    def value(self):
        """读 RPC 参数的 TYPE_INFO 与取值,转成 SQLite 能绑定的 Python 值。"""
        kind = self.unpack('B')
        if kind in (0x26, 0x68, 0x6D, 0x6F):  # INTN BITN FLTN DATETIMEN
            self.take(1)
            size = self.unpack('B')
            raw = self.take(size)
            if not size:
                return None
            if kind == 0x6D:
                return struct.unpack('<d' if size == 8 else '<f', raw)[0]
            if kind == 0x6F:
                days, ticks = struct.unpack('<iI' if size == 8 else '<HH', raw)
                when = datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, seconds=ticks / 300.0 if size == 8 else ticks * 60)
                return when.strftime('%Y-%m-%d %H:%M:%S.%f')[:23]
            return int.from_bytes(raw, 'little', signed=True)
        if kind in (0x6A, 0x6C):  # DECIMALN NUMERICN
            _, _, scale, size = struct.unpack('<BBBB', self.take(4))
            if not size:
                return None
            sign = self.unpack('B')
            number = int.from_bytes(self.take(size - 1), 'little') / 10 ** scale
            return number if sign else -number
        if kind in (0xE7, 0xA7, 0xEF, 0xAF, 0xA5, 0xAD):  # (N)VARCHAR (N)CHAR VARBINARY BINARY
            maxlen = self.unpack('H')
            if kind != 0xA5 and kind != 0xAD:
                self.take(5)
            if maxlen == 0xFFFF:
                if self.unpack('Q') == 0xFFFFFFFFFFFFFFFF:
                    return None
                raw = b''
                chunk = self.unpack('I')
                while chunk:
                    raw += self.take(chunk)
                    chunk = self.unpack('I')
            else:
                size = self.unpack('H')
                if size == 0xFFFF:
                    return None
                raw = self.take(size)
            if kind in (0xE7, 0xEF):
                return raw.decode('utf-16-le')
            return raw if kind in (0xA5, 0xAD) else raw.decode('cp1252')
        raise ValueError('参数类型 0x%02X 不受支持' % kind)


class Session(socketserver.BaseRequestHandler):
    def read_message(self):
        data, kind, status = b'', None, 0
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            data += self.recv_exact(length - 8)
            if status & 0x01:
                return kind, status, data

    def recv_exact(self, n):
        buf = b''
        while len(buf) < n:
            part = self.request.recv(n - len(buf))
            if not part:
                return None
            buf += part
        return buf

    def send(self, payload):
        chunks = [payload[i:i + PACKET - 8] for i in range(0, len(payload), PACKET - 8)] or [b'']
        for number, chunk in enumerate(chunks, 1):
            last = number == len(chunks)
            self.request.sendall(struct.pack('>BBHHBB', 0x04, 1 if last else 0, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def handle(self):
        self.db = sqlite3.connect(self.server.path, isolation_level=None, check_same_thread=False, timeout=30)
        self.transaction = 0
        while True:
            kind, status, data = self.read_message()
            if kind is None:
                break
            if status & 0x08 and self.db.in_transaction:  # RESETCONNECTION:连接回到连接池
                self.db.execute('ROLLBACK')
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                self.send(self.login(data))
            elif kind == 0x06:
                self.send(done(0x20))
            elif kind == 0x0E:
                self.send(self.transaction_request(data))
            elif kind in (0x01, 0x03):
                reply = self.batch(data) if kind == 0x01 else self.rpc(data)
                if status & 0x08:
                    reply = envchange(18) + reply
                self.send(reply)
        self.db.close()

    def prelogin(self):
        options = [(0x00, bytes([16, 0, 0, 0, 0, 0])), (0x01, b'\x02'), (0x02, b'\x00'), (0x04, b'\x00')]
        offset = 5 * len(options) + 1
        head, body = b'', b''
        for token, value in options:
            head += struct.pack('>BHH', token, offset + len(body), len(value))
            body += value
        return head + b'\xff' + body

    def login(self, data):
        offset, length = struct.unpack('<HH', data[68:72])
        database = data[offset:offset + length * 2].decode('utf-16-le') or 'master'
        ack = struct.pack('<B', 1) + bytes([0x74, 0, 0, 4]) + bvarchar('Microsoft SQL Server') + bytes([16, 0, 0, 0])
        return b'\xad' + struct.pack('<H', len(ack)) + ack + envchange_text(1, database) \
            + envchange(7, COLLATION) + envchange_text(4, str(PACKET)) + done()

    def transaction_request(self, data):
        reader = Reader(data, struct.unpack('<I', data[:4])[0])
        request = reader.unpack('H')
        if request == 5:
            self.db.execute('BEGIN')
            self.transaction += 1
            return envchange(8, struct.pack('<Q', self.transaction)) + done()
        descriptor = struct.pack('<Q', self.transaction)
        if self.db.in_transaction:
            self.db.execute('COMMIT' if request == 7 else 'ROLLBACK')
        return envchange(9 if request == 7 else 10, b'', descriptor) + done()

    def batch(self, data):
        sql = data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le')
        return self.execute(sql, {}, 0xFD) + done()

    def rpc(self, data):
        reader = Reader(data, struct.unpack('<I', data[:4])[0])
        length = reader.unpack('H')
        reader.take(2) if length == 0xFFFF else reader.text(length)  # 过程号 10 或过程名:sp_executesql
        reader.take(2)
        values, params = [], {}
        while reader.pos < len(reader.data):
            name = reader.text(reader.unpack('B'))
            reader.take(1)
            value = reader.value()
            if name:
                params[name.lstrip('@')] = value
            else:
                values.append(value)
        return self.execute(values[0], params, 0xFF) + struct.pack('<Bi', 0x79, 0) + done(token=0xFE)

    def execute(self, sql, params, token):
        out = b''
        for statement in split_statements(sql):
            try:
                cursor = self.db.execute(statement, params)
                if cursor.description:
                    rows = cursor.fetchall()
                    out += result_set([d[0] for d in cursor.description], rows) + done(0x11, len(rows), token)
                elif cursor.rowcount >= 0:
                    out += done(0x11, cursor.rowcount, token)
            except sqlite3.Error as e:
                return out + error(str(e)) + done(0x03, 0, token)
        return out


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == '__main__':
    port, schema = int(sys.argv[1]), sys.argv[2]
    path = os.path.join(tempfile.mkdtemp(), 'site.db')
    with sqlite3.connect(path) as db:
        db.execute('PRAGMA journal_mode=WAL')
        with open(schema, encoding='utf-8-sig') as f:
            db.executescript(f.read())
    server = Server(('127.0.0.1', port), Session)
    server.path = path
    print('SQL Server stand-in on 127.0.0.1:%d' % port, flush=True)
    server.serve_forever()
