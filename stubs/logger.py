#!/usr/bin/python3
"""Stand-in for the temperature data logger (a device). Makes a raw pty, links its slave to a path that the
program opens as its serial port, and answers the program's requests from its own state: device number,
alarm mode, the five alarm limits and the number of stored readings come from the options; the clock, ID,
user text and stopped state are what it is sent. Prints each request and its new state."""
import argparse
import os
import signal
import sys
import tty

# command byte -> (request length, name)
REQUESTS = {0x0A: (5, 'handshake'), 0x06: (5, 'connection'), 0x07: (12, 'clock'), 0x0B: (15, 'id'),
            0x09: (105, 'user'), 0x08: (5, 'stop'), 0x01: (5, 'data count')}


def checksum(data):
    return sum(data) & 0xFF


def text(data):
    return bytes(data).split(b'\0', 1)[0].decode('utf-8', 'replace')


def main():
    p = argparse.ArgumentParser(description=__doc__)
    p.add_argument('--path', default='/tmp/rc-logger', help='link to the pty (the port name to type)')
    p.add_argument('--device', type=int, default=1, help='device number')
    p.add_argument('--mode', type=int, default=2, help='alarm mode: 1 single, 2 multiple, other none')
    p.add_argument('--limits', type=float, nargs=5, default=[30, 40, 50, 0, -10], metavar='T',
                   help='High1 High2 High3 Low1 Low2 in degrees; 300 / -300 = no limit')
    p.add_argument('--readings', type=int, default=1200, help='number of stored readings')
    a = p.parse_args()
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    state = {'clock': None, 'id': '', 'user': '', 'stopped': False}

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(a.path):
        os.remove(a.path)
    os.symlink(os.ttyname(slave), a.path)
    print('logger on %s (device %d, mode %d, limits %s, readings %d)' % (a.path, a.device, a.mode, a.limits,
                                                                        a.readings), flush=True)
    buf = bytearray()
    try:
        while True:
            buf += os.read(master, 4096)
            while len(buf) >= 3:
                if buf[0] not in (0xCC, 0x33) or buf[2] not in REQUESTS:
                    del buf[0]
                    continue
                size, name = REQUESTS[buf[2]]
                if len(buf) < size:
                    break
                req, buf = buf[:size], buf[size:]
                if checksum(req[:-1]) != req[-1]:
                    print('bad checksum in %s request: %s' % (name, req.hex()), flush=True)
                    continue
                payload = b''
                if name == 'connection':
                    payload = bytes([a.mode]) + b''.join(int(round(t * 10)).to_bytes(2, 'big', signed=True)
                                                         for t in a.limits)
                elif name == 'clock':
                    state['clock'] = '%04d-%02d-%02d %02d:%02d:%02d' % ((req[4] << 8 | req[5],) + tuple(req[6:11]))
                elif name == 'id':
                    state['id'] = text(req[4:14])
                elif name == 'user':
                    state['user'] = text(req[4:104])
                elif name == 'stop':
                    state['stopped'] = True
                elif name == 'data count':
                    payload = a.readings.to_bytes(2, 'big')
                reply = bytes([req[0], a.device, req[2], 0]) + payload
                os.write(master, reply + bytes([checksum(reply)]))
                print('%s request: %s -> %s' % (name, req.hex(), state), flush=True)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(a.path)


if __name__ == '__main__':
    sys.exit(main())
