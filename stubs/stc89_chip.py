#!/usr/bin/env python3
"""Stand-in for an STC89C5x chip's boot loader, for running the programmer without the device.

It makes a pseudo-terminal, links it at a device path (default /dev/ttyUSB0) so that the program
lists it as a serial port, and answers the boot loader's side of what SerialPortForm sends: the
status frame on the handshake, then the baud setup, erase, 128-byte blocks and option byte frames,
kept in a flash image that --flash writes to a file when the session ends. Standard library only.
"""
import argparse
import os
import pty
import select
import termios
import tty

QUIET = 0.5  # seconds without a byte count as a power cycle
SPEEDS = {getattr(termios, 'B%d' % b): b for b in (1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200)}


def status_frame(args, line_speed):
    """68 00 3A 00, eight crystal counts, boot loader version, option byte, magic id, checksum, 16."""
    divisor = 9.3056 if args.options & 1 == 0 else 4.6258
    total = round(args.mhz * 1e6 * divisor / line_speed)
    counts = [total // 8 + (1 if i < total % 8 else 0) for i in range(8)]
    frame = bytes([0x68, 0x00, 0x3A, 0x00])
    frame += b''.join(c.to_bytes(2, 'big') for c in counts)
    frame += args.bsl.to_bytes(2, 'big') + bytes([args.options]) + args.magic.to_bytes(2, 'big')
    return frame + bytes([sum(frame) & 0xFF, 0x16])


def reply(kind, body=b''):
    frame = bytes([0x46, 0xB9, 0x68, 0x00, len(body) + 6, kind]) + body
    return frame + bytes([(1 + sum(frame)) & 0xFF, 0x16])


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('port', nargs='?', default='/dev/ttyUSB0', help='device path to link the line at')
    parser.add_argument('--magic', type=lambda s: int(s, 16), default=0xF002, help='chip id, hex (F002: STC89C52RC)')
    parser.add_argument('--mhz', type=float, default=11.0592, help='crystal frequency')
    parser.add_argument('--bsl', type=lambda s: int(s, 16), default=0x4443, help='boot loader version word, hex')
    parser.add_argument('--options', type=lambda s: int(s, 16), default=0xFF, help='option byte, hex')
    parser.add_argument('--flash', help='file to write the flash to when a session ends')
    args = parser.parse_args()

    master, slave = pty.openpty()  # the slave stays open here, so the line lives between sessions
    tty.setraw(master)
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)
    print('chip stand-in on %s (%s)' % (args.port, os.ttyname(slave)), flush=True)

    flash = bytearray(b'\xFF' * 0x10000)
    buffer, powered, blocks = b'', False, 0
    try:
        while True:
            if not select.select([master], [], [], QUIET)[0]:
                buffer, powered = b'', False
                continue
            data = os.read(master, 4096)
            if not powered:
                if 0x7F not in data:
                    continue
                os.write(master, status_frame(args, SPEEDS.get(termios.tcgetattr(slave)[5], 9600)))
                powered, blocks = True, 0
                continue
            buffer += data
            while True:
                start = buffer.find(b'\x46\xB9\x6A\x00')
                if start < 0 or len(buffer) < start + 5 or len(buffer) < start + buffer[start + 4] + 2:
                    break
                frame = buffer[start:start + buffer[start + 4] + 2]
                buffer = buffer[start + len(frame):]
                if len(frame) < 8 or frame[-1] != 0x16 or (1 + sum(frame[:-2])) & 0xFF != frame[-2]:
                    print('dropped bad frame ' + frame.hex(' '), flush=True)
                    continue
                kind, body = frame[5], frame[6:-2]
                if kind in (0x8F, 0x8E, 0x80):
                    os.write(master, reply(kind, body))
                elif kind == 0x84:
                    flash[:] = b'\xFF' * len(flash)
                    os.write(master, reply(0x80))
                elif kind == 0x00:
                    address = body[2] * 256 + body[3]
                    flash[address:address + body[5]] = body[6:6 + body[5]]
                    blocks += 1
                    os.write(master, reply(0x80))
                elif kind == 0x8D:
                    args.options = body[0]
                    os.write(master, reply(0x8D))
                elif kind == 0x82:
                    print('session over: %d blocks written, option byte %02X' % (blocks, args.options), flush=True)
                    if args.flash:
                        with open(args.flash, 'wb') as f:
                            f.write(flash)
                else:
                    print('ignored frame type %02X' % kind, flush=True)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.port)


if __name__ == '__main__':
    main()
