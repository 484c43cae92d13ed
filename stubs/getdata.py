# 课程系统 GetData.ashx 的替身(stand-in),只在本机使用:对每个 POST 原样返回收到的正文(UTF-8)。
# 用法: python3 stubs/getdata.py [端口,默认 8080]
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Echo(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Echo).serve_forever()
