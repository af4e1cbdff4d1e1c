#!/usr/bin/env python3
"""radio_standin.py - stand-in for the radio device, served over a pseudo-terminal.

Usage: python3 stubs/radio_standin.py --link /dev/ttyUSB9 --model MODELID [--memory FILE]

Protocol (addresses 3 bytes big-endian, length n 1 byte, 1..255):
  I               -> 8-byte model id
  R a2 a1 a0 n    -> n bytes of memory (0x15 if out of range)
  W a2 a1 a0 n d* -> stores data, saves FILE, 0x06 (0x15 if out of range)
  E               -> 0x06
Other bytes are ignored.
"""
import argparse
import os
import pty
import signal
import sys
import tty

MEMORY_SIZE = 8192 + 256 * 364 * 2
ACK, NAK = b"\x06", b"\x15"


def read_exact(fd, n):
    data = b""
    while len(data) < n:
        chunk = os.read(fd, n - len(data))
        if not chunk:
            raise EOFError
        data += chunk
    return data


def main():
    ap = argparse.ArgumentParser(description="radio stand-in on a pseudo-terminal")
    ap.add_argument("--link", required=True, help="symlink path for the pty, e.g. /dev/ttyUSB9")
    ap.add_argument("--model", required=True, help="model id (up to 8 chars)")
    ap.add_argument("--memory", help="file the memory is loaded from and saved to")
    args = ap.parse_args()

    model_id = args.model.encode("latin-1")[:8].ljust(8, b"\xff")
    memory = bytearray(b"\xff" * MEMORY_SIZE)
    if args.memory and os.path.exists(args.memory):
        with open(args.memory, "rb") as f:
            data = f.read(MEMORY_SIZE)
        memory[:len(data)] = data

    master, slave = pty.openpty()   # slave stays open for our whole life
    tty.setraw(slave)
    if os.path.islink(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)

    def stop(signum, frame):
        if os.path.islink(args.link):
            os.remove(args.link)
        sys.exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print("ready " + args.link, flush=True)

    while True:
        cmd = read_exact(master, 1)
        if cmd == b"I":
            os.write(master, model_id)
        elif cmd == b"E":
            os.write(master, ACK)
        elif cmd in (b"R", b"W"):
            head = read_exact(master, 4)
            addr = int.from_bytes(head[:3], "big")
            n = head[3]
            ok = 1 <= n and addr + n <= MEMORY_SIZE
            if cmd == b"R":
                os.write(master, bytes(memory[addr:addr + n]) if ok else NAK)
            else:
                data = read_exact(master, n)
                if ok:
                    memory[addr:addr + n] = data
                    if args.memory:
                        with open(args.memory, "wb") as f:
                            f.write(memory)
                os.write(master, ACK if ok else NAK)


if __name__ == "__main__":
    main()
