#!/usr/bin/env python3
"""Stand-in voice-mail unit: the FTP server VMMAP talks to (a real unit is hardware this machine lacks).

Built on Debian's python3-pyftpdlib, with what the unit does beyond plain FTP (see the README):
  * NLST takes options and a file pattern: "NLST -l *.vmdat" lists sizes and names.
  * Uploading a download request ("co" file: one message file name per line) makes the unit
    answer with one response file under a name that matches "*.<last 5 characters of the
    request name>": for each requested name "<name>\\t<length>\\r\\n" and the bytes (a .vmdat
    request brings its .vminf record first; a missing file has length -1), then "END\\r\\n".
    The request is removed, and the response once it has been fetched.
  * RETR and DELE take wildcards; deleting a message's .vminf deletes the message unless it is
    protected.  An upload of /outou/<name>.vmdat|.vminf replaces the older message of that slot.
  * ABOR is answered as the client reads it: an aborted download or upload gets exactly one reply,
    a listing two in all, counting its own closing reply when that has already been sent.
A message is a pair <base>.vminf (its record: KEY=value lines, Shift-JIS) and <base>.vmdat (voice).

Answers a real unit can also give, for tests of the program's relogin:
  --fail RETR|NLST  answers the download of a response (RETR), or a file listing (NLST with a
                    pattern), with "451 local error"; --fail-count N: only the first N of them.
  --refuse-relogin  refuses (530) every login after the first one.

Usage: unit.py DATA_FOLDER [--config unit.ini] [--port N] [--banner TEXT] [--fail CMD [--fail-count N]] [--refuse-relogin]
The seed tree is created in DATA_FOLDER when it holds no rusuroku folder yet.
"""
import argparse
import configparser
import fnmatch
import os
import re
import sys
import time

from pyftpdlib.authorizers import AuthenticationFailed, DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

MESSAGE_EXTENSIONS = ('.vminf', '.vmdat')


def write_message(folder, base, record, audio_size):
    os.makedirs(folder, exist_ok=True)
    text = ''.join('%s=%s\r\n' % (k, v) for k, v in record.items())
    with open(os.path.join(folder, base + '.vminf'), 'wb') as f:
        f.write(text.encode('cp932'))
    # placeholder voice: silent AAC frames (ADTS, 16 kHz mono), cut or padded to audio_size bytes
    frame = b'\xff\xf1\x60\x40\x01\xbf\xfc' + b'\x21\x10\x04\x60\x8c\x1c'
    with open(os.path.join(folder, base + '.vmdat'), 'wb') as f:
        f.write((frame * (audio_size // len(frame) + 1))[:audio_size])


def seed(root):
    """Creates the unit's tree: answering-machine boxes, extension boxes and system responses."""
    def rec(box, number, name, date, length, played=0, protect=0, box_name=''):
        return dict(BOXNO=box, BOXNAME=box_name, NUMBER=number, NAME=name, DATE=date,
                    LENGTH=length, PLAYED=played, PROTECT=protect)
    r, n, o = (os.path.join(root, d) for d in ('rusuroku', 'naisen', 'outou'))
    write_message(os.path.join(r, '01'), '20240115103000_Mon_01_00001',
                  rec('01', '0312345678', '', '2024/01/15 10:30:00', '00:00:12'), 4095)
    write_message(os.path.join(r, '01'), '20240116090500_Tue_01_00002',
                  rec('01', '0451112222', '', '2024/01/16 09:05:00', '00:01:02', played=1, protect=1), 4096)
    write_message(os.path.join(r, '02'), '20240201120000_Thu_02_00001',
                  rec('02', '0529998888', '', '2024/02/01 12:00:00', '00:00:30'), 5000)
    os.makedirs(os.path.join(r, '03'), exist_ok=True)
    write_message(os.path.join(n, '101'), '20240115110000_Mon_101_0001',
                  rec('101', '201', '受付', '2024/01/15 11:00:00', '00:00:08'), 200000)
    write_message(os.path.join(n, '101'), '20240117083000_Wed_101_0002',
                  rec('101', '202', '山田太郎', '2024/01/17 08:30:00', '00:00:21', played=1), 4095)
    write_message(os.path.join(n, '102'), '20240120170000_Sat_102_0001',
                  rec('102', '203', '', '2024/01/20 17:00:00', '00:00:05'), 4096)
    for minute, slot, name in (('30', '001', '営業時間外'), ('31', '002', '休日'), ('32', '010', '混雑時')):
        write_message(o, '2024011510%s_Mon_%s_00000' % (minute, slot),
                      rec(slot, '', name, '2024/01/15 10:%s:00' % minute, '00:00:20'), 5000)


def read_record(path):
    try:
        with open(path, 'rb') as f:
            lines = f.read().decode('cp932').splitlines()
        return dict(line.split('=', 1) for line in lines if '=' in line)
    except OSError:
        return {}


class UnitAuthorizer(DummyAuthorizer):
    refuse_relogin = False
    logins = 0

    def validate_authentication(self, username, password, handler):
        super().validate_authentication(username, password, handler)
        if self.refuse_relogin and self.logins > 0:
            raise AuthenticationFailed('Login refused.')
        self.logins += 1


class UnitHandler(FTPHandler):
    timeout = 3600
    auth_failed_timeout = 0.1
    fail_command = None
    fail_count = -1
    last_transfer = None

    def _fail(self, cmd):
        if cmd != self.fail_command or UnitHandler.fail_count == 0:
            return False
        UnitHandler.fail_count -= 1
        self.respond('451 Requested action aborted: local error in processing.')
        return True

    def pre_process_command(self, line, cmd, arg):
        if cmd in ('NLST', 'RETR', 'STOR'):
            self.last_transfer = cmd
        if self.authenticated and cmd in ('NLST', 'RETR', 'DELE'):
            self.logline('<- %s' % line)
            getattr(self, 'unit_' + cmd)(arg or '')
            return
        return super().pre_process_command(line, cmd, arg)

    def _resolve(self, ftp_path):
        path = self.fs.ftp2fs(ftp_path or self.fs.cwd)
        if not self.fs.validpath(path):
            return None, None
        folder, pattern = os.path.split(path)
        return folder, pattern

    def _matches(self, ftp_path):
        folder, pattern = self._resolve(ftp_path)
        if folder is None or not os.path.isdir(folder):
            return []
        return [os.path.join(folder, name) for name in sorted(os.listdir(folder)) if fnmatch.fnmatch(name, pattern)]

    def unit_NLST(self, arg):
        words = arg.split()
        detail = '-l' in words
        pattern = ' '.join(w for w in words if not w.startswith('-'))
        if pattern == '' or os.path.isdir(self.fs.ftp2fs(pattern)):
            folder = self.fs.ftp2fs(pattern or self.fs.cwd)
            paths = [os.path.join(folder, name) for name in sorted(os.listdir(folder))] if os.path.isdir(folder) else []
        elif self._fail('NLST'):
            return
        else:
            paths = self._matches(pattern)
        if not paths:
            self.respond('550 No such file or directory.')
            return
        lines = []
        for path in paths:
            name = os.path.basename(path)
            if detail:
                lines.append('-rw-r--r-- 1 root root %10d Jan 15 10:30 %s\r\n' % (os.path.getsize(path), name))
            else:
                lines.append(name + '\r\n')
        self.push_dtp_data(''.join(lines).encode('cp932'), cmd='NLST')

    def unit_RETR(self, arg):
        if self._fail('RETR'):
            return
        matches = [p for p in self._matches(arg) if os.path.isfile(p)]
        if not matches:
            self.respond('550 No such file or directory.')
            return
        self.ftp_RETR(matches[0])

    def on_file_sent(self, file):
        if os.path.basename(file).startswith('RESPONSE_'):
            os.remove(file)

    def unit_DELE(self, arg):
        removed = 0
        for path in self._matches(arg):
            if not os.path.isfile(path):
                continue
            base, ext = os.path.splitext(path)
            if ext == '.vminf':
                if read_record(path).get('PROTECT') == '1':
                    continue
                if os.path.exists(base + '.vmdat'):
                    os.remove(base + '.vmdat')
            os.remove(path)
            removed += 1
        self.respond('250 File removed.' if removed else '550 No such file or directory.')

    def on_file_received(self, file):
        folder, name = os.path.split(file)
        base, ext = os.path.splitext(name)
        if ext in MESSAGE_EXTENSIONS:
            if os.path.basename(folder) == 'outou':
                slot = base[17:20]
                for other in os.listdir(folder):
                    other_base = os.path.splitext(other)[0]
                    if other_base != base and other_base[17:20] == slot and other.endswith(MESSAGE_EXTENSIONS):
                        os.remove(os.path.join(folder, other))
            return
        self.answer_request(file)

    def answer_request(self, request):
        folder, name = os.path.split(request)
        with open(request, 'rb') as f:
            wanted = [w.strip() for w in f.read().decode('cp932').splitlines() if w.strip()]
        os.remove(request)
        parts = []
        for want in wanted:
            files = [want]
            if want.endswith('.vmdat'):
                files = [want[:-len('.vmdat')] + '.vminf', want]
            for fname in files:
                path = os.path.join(folder, os.path.basename(fname))
                if os.path.isfile(path):
                    with open(path, 'rb') as f:
                        data = f.read()
                    parts.append(('%s\t%d\r\n' % (os.path.basename(fname), len(data))).encode('cp932') + data)
                else:
                    parts.append(('%s\t-1\r\n' % os.path.basename(fname)).encode('cp932'))
        parts.append(b'END\r\n')
        with open(os.path.join(folder, 'RESPONSE_' + name), 'wb') as f:
            f.write(b''.join(parts))

    def ftp_ABOR(self, line):
        listing = self.last_transfer == 'NLST'
        if self.data_channel is not None and self.data_channel.transfer_in_progress():
            self.data_channel.close()
            self.data_channel = None
            if listing:
                self.respond('426 Transfer aborted.')
            self.respond('226 ABOR command successful.')
        elif self.data_channel is not None or self._dtp_acceptor is not None:
            if self.data_channel is not None:
                self.data_channel.close()
                self.data_channel = None
            else:
                self._shutdown_connecting_dtp()
            if listing:
                self.respond('426 Transfer aborted.')
            self.respond('225 ABOR command successful; data channel closed.')
        elif listing:
            # the listing has just ended and its 226 reply came first
            self.respond('226 ABOR command successful.')
        # otherwise the transfer has just ended and its 226 reply answers the ABOR


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    parser = argparse.ArgumentParser(description='Stand-in voice-mail unit (FTP).')
    parser.add_argument('data')
    parser.add_argument('--config', default=os.path.join(here, 'unit.ini'))
    parser.add_argument('--port', type=int)
    parser.add_argument('--banner')
    parser.add_argument('--fail', choices=('RETR', 'NLST'))
    parser.add_argument('--fail-count', type=int, default=-1)
    parser.add_argument('--refuse-relogin', action='store_true')
    args = parser.parse_args()
    config = configparser.ConfigParser()
    config.read(args.config, encoding='utf-8')
    root = os.path.abspath(args.data)
    if not os.path.isdir(os.path.join(root, 'rusuroku')):
        seed(root)
    authorizer = UnitAuthorizer()
    authorizer.refuse_relogin = args.refuse_relogin
    for user, password in config['users'].items():
        authorizer.add_user(user, password, root, perm='elradfmwMT')
    UnitHandler.authorizer = authorizer
    UnitHandler.banner = args.banner or config['unit']['banner']
    UnitHandler.fail_command, UnitHandler.fail_count = args.fail, args.fail_count
    server = FTPServer((config['unit']['host'], args.port or config['unit'].getint('port')), UnitHandler)
    print('unit ready', flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
