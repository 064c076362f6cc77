#!/usr/bin/env python3
"""Stand-in for a network label printer (the printer is a device, not rebuilt here).

Listens on 127.0.0.1:<port>, takes one connection after another, appends every byte it
receives to the record file, and answers the service commands that the library and
PrinterUtility send (ESC ESC <word> [args] CR LF, after an optional ESC "Arg" prefix):
  info          -> "<model>,<emulation letter>,<dpi>" CR LF
  laststate 3   -> "1,<status hex>;2,<error hex>" CR LF
  setnvrs N     -> reads N "code,length,value;" entries and stores them
  setnvrr N     -> reads N "code;" entries, answers "N" CR LF, then per code
                   "code,length," + value + ";" (numbers as 4-byte little-endian binary)
  exit, reboot  -> recorded only
Anything else is print data and is only recorded. The connection is closed when the client
shuts down its sending side.
Numbers are the codes below 2000 and those given with --binary; other values go out as ASCII.
"""
import argparse, re, socket, struct

p = argparse.ArgumentParser()
p.add_argument("--port", type=int, required=True)
p.add_argument("--record", required=True)
p.add_argument("--model", default="OS-2140")
p.add_argument("--emulation", default="Z")
p.add_argument("--dpi", default="203")
p.add_argument("--status", default="0")
p.add_argument("--error", default="0")
p.add_argument("--binary", default="3100", help="comma-separated codes of 2000 and above that are numbers")
p.add_argument("--value", action="append", default=[], help="start value code=value")
a = p.parse_args()
binary = {int(c) for c in a.binary.split(",") if c}
store = {}
for v in a.value:
    code, _, value = v.partition("=")
    store[int(code)] = value.encode("ascii")


class Conn:
    def __init__(self, sock, rec):
        self.sock, self.rec, self.buf = sock, rec, b""

    def more(self):
        data = self.sock.recv(4096)
        if not data:
            raise EOFError
        self.rec.write(data)
        self.rec.flush()
        self.buf += data

    def take(self, n):
        while len(self.buf) < n:
            self.more()
        out, self.buf = self.buf[:n], self.buf[n:]
        return out

    def until(self, end):
        while end not in self.buf:
            self.more()
        i = self.buf.index(end)
        out, self.buf = self.buf[:i], self.buf[i + len(end):]
        return out


def encode(code, value):
    if (code < 2000 or code in binary) and re.fullmatch(rb"-?\d+", value):
        return struct.pack("<i", int(value))
    return value


def serve(c):
    while True:
        if not c.buf:
            c.more()
        if c.buf.startswith(b"\x1bArg"):
            c.take(4)
        elif c.buf.startswith(b"\x1b\x1b"):
            c.take(2)
            line = c.until(b"\n").rstrip(b"\r").decode("ascii", "replace").split()
            word, args = (line[0], line[1:]) if line else ("", [])
            if word == "info":
                c.sock.sendall(f"{a.model},{a.emulation},{a.dpi}\r\n".encode())
            elif word == "laststate":
                c.sock.sendall(f"1,{a.status};2,{a.error}\r\n".encode())
            elif word == "setnvrs":
                for _ in range(int(args[0])):
                    code = int(c.until(b","))
                    length = int(c.until(b","))
                    store[code] = c.take(length)
                    c.take(1)
            elif word == "setnvrr":
                codes = [int(c.until(b";")) for _ in range(int(args[0]))]
                out = f"{len(codes)}\r\n".encode()
                for code in codes:
                    value = encode(code, store.get(code, b"0"))
                    out += f"{code},{len(value)},".encode() + value + b";"
                c.sock.sendall(out)
        elif c.buf.startswith(b"\x1b") and len(c.buf) < 2:
            c.more()
        else:
            # print data up to the next escape
            i = c.buf.find(b"\x1b", 1)
            c.take(len(c.buf) if i < 0 else i)


srv = socket.socket()
srv.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
srv.bind(("127.0.0.1", a.port))
srv.listen(5)
with open(a.record, "ab") as rec:
    while True:
        s, _ = srv.accept()
        try:
            serve(Conn(s, rec))
        except (EOFError, ConnectionError, ValueError, IndexError):
            pass
        finally:
            s.close()
