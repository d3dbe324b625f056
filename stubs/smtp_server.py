#!/usr/bin/python3
"""Stand-in for the feedback mail server (a sign-in service as well): Debian's aiosmtpd on 127.0.0.1:587 with
STARTTLS, an authenticator that accepts every login, and each message it is sent saved as a file in a folder."""
import argparse
import os
import signal
import ssl
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult


class SaveMessage:
    def __init__(self, folder):
        self.folder = folder

    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(self.folder, '%d.eml' % time.time_ns())
        with open(name, 'wb') as f:
            f.write(envelope.original_content)
        print('message from %s to %s saved as %s' % (envelope.mail_from, ', '.join(envelope.rcpt_tos), name),
              flush=True)
        return '250 OK'


def accept_login(server, session, envelope, mechanism, auth_data):
    print('login accepted (%s)' % mechanism, flush=True)
    return AuthResult(success=True)


def main():
    p = argparse.ArgumentParser(description=__doc__)
    p.add_argument('--cert', required=True, help='certificate for localhost (PEM)')
    p.add_argument('--key', required=True, help='its private key (PEM)')
    p.add_argument('--dir', default='/tmp/rc-mail', help='folder the messages are saved in')
    a = p.parse_args()
    os.makedirs(a.dir, exist_ok=True)
    ctx = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    ctx.set_ciphers('DEFAULT@SECLEVEL=0')  # the only level at which Mono's TLS and OpenSSL 3 agree
    ctx.load_cert_chain(a.cert, a.key)
    controller = Controller(SaveMessage(a.dir), hostname='127.0.0.1', port=587, tls_context=ctx,
                            require_starttls=True, authenticator=accept_login)
    controller.start()
    print('mail server on 127.0.0.1:587, messages in %s' % a.dir, flush=True)
    signal.sigwait({signal.SIGINT, signal.SIGTERM})
    controller.stop()


if __name__ == '__main__':
    signal.pthread_sigmask(signal.SIG_BLOCK, {signal.SIGINT, signal.SIGTERM})
    main()
