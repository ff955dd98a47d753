#!/usr/bin/env python3
# Stand-in for the game's data: the game itself is not part of this project, so this writes a
# sample LIB (DIR/dat.lib) and three save slots (DIR/sango0.sav ... sango5.sav) in the layouts
# of the README, with values that differ record by record. Usage: make_sample.py DIR
import os, struct, sys


def name(text, add):
    b = text.encode('ascii')[:10]
    return bytes((c + add) % 256 for c in b.ljust(10, b'\0'))


def hero(p, i):
    return struct.pack('<10BH3B', i, (i * 7 + p) % 201, 1 + i % 10, 40 + (i * 3 + p) % 60,
                       40 + (i * 5 + p) % 60, 50 + i % 50, i % 5, i % 100, 60 + i % 40, i % 6,
                       (i * 37 + p * 11) % 5000, i % 33, 255, 16 + i % 40)


def city(p, i, queue, tools):
    return struct.pack('<3B4H2B2I3H4B', i, (i * 5 + p) % 201, i % 200, 1000 + i * 10 + p,
                       500 + i * 7 + p, 1200 + i * 9, 600 + i * 3, 50 + i, i % 100,
                       100000 + i * 1000 + p, 50000 + i * 900 + p, 1000 + i * 13 + p,
                       2000 + i * 17, 300 + i, i % 200, 1, queue, tools)


def cities(p):
    # goods grouped by appear city, as the editor computes it
    where = [(i + p * 3) % 39 for i in range(33)]
    queue, out = [], b''
    for k in range(38):
        start = len(queue)
        queue += [j for j in range(33) if where[j] == k + 1]
        out += city(p, k, start, len(queue) - start)
    return out, bytes(queue).ljust(33, b'\0')


def portraits(p):
    out = struct.pack('<HHBB', 24, 24, 200, 0)
    for i in range(200):
        for y in range(24):
            bits = 0
            for x in range(24):
                dark = x in (0, 23) or y in (0, 23) or (x * y + i * 7 + p * 13 + (x ^ y)) % (i % 5 + 3) == 0
                bits = bits << 1 | dark
            out += bits.to_bytes(3, 'big')
    return out


res = {}
for p in range(4):
    res[47 + p] = portraits(p)
res[56] = b''.join(cities(p)[0] for p in range(4))
res[57] = b''.join(name('City%d' % i, 192) for i in range(38))
res[60] = b''.join(hero(p, i) for p in range(4) for i in range(200))
for p, r in enumerate((61, 69, 70, 71)):
    res[r] = b''.join(name('%d-Hero%d' % (p + 1, i), 192) for i in range(200))
res[65] = b''.join(bytes((i, i % 2, i % 20, i * 3 % 20, i % 5, i % 7)) for i in range(33))
res[66] = b''.join(bytes(((i + p) % 50 + 1, (i * 6 + p) % 201, (i + p * 3) % 39)) for p in range(4) for i in range(33))
res[67] = b''.join(cities(p)[1] for p in range(4))
res[72] = b''.join(name('Good%d' % i, 195) for i in range(33))

count = max(res) + 1
table, body, off = [0] * count, b'', count * 4
for r in sorted(res):
    data = res[r]
    table[r] = off + len(body)
    body += struct.pack('<IHHHBB', len(data) + 12, r + 1, 0, 0, 0, 0) + data
os.makedirs(sys.argv[1], exist_ok=True)
with open(os.path.join(sys.argv[1], 'dat.lib'), 'wb') as f:
    f.write(struct.pack('<%dI' % count, *table) + body)

# slot n is a game in period n + 1
for n in range(3):
    sav = bytearray(3245 + 2708)
    sav[0] = n + 1
    sav[12:3012] = b''.join(hero(n, i) for i in range(200))
    sav[4775:5953] = cities(n)[0]
    for k, part in ((2 * n, sav[:3245]), (2 * n + 1, sav[3245:])):
        with open(os.path.join(sys.argv[1], 'sango%d.sav' % k), 'wb') as f:
            f.write(part)
