"""Starts the site on a fresh database and drives its pages over HTTP."""
import http.cookiejar, os, re, signal, sqlite3, subprocess, time, urllib.parse, urllib.request

import pytest

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
DATA = os.path.join(ROOT, "src", "App_Data")
URL = "http://127.0.0.1:8080/"
BUTTONS = ("btnfirst1", "btnprev1", "btnnext1", "btnlast1")


@pytest.fixture(scope="module", autouse=True)
def site():
    db = os.path.join(DATA, "auditions.db")
    open(db, "w").close()
    con = sqlite3.connect(db)
    con.executescript(open(os.path.join(DATA, "schema.sql")).read())
    con.executemany("insert into audition(title) values(?)", [("Role %02d" % n,) for n in range(1, 21)])
    con.commit()
    con.close()
    server = subprocess.Popen(["./run.sh"], cwd=ROOT, start_new_session=True)
    try:
        for _ in range(300):
            try:
                urllib.request.urlopen(URL + "Visitor/auditionbuilder.aspx")
                break
            except OSError:
                time.sleep(1)
        yield
    finally:
        os.killpg(server.pid, signal.SIGTERM)
        server.wait()


class Browser:
    def __init__(self, user=None):
        self.opener = urllib.request.build_opener(urllib.request.HTTPCookieProcessor(http.cookiejar.CookieJar()))
        if user:
            self.open("Talents/Default.aspx")
            self.post(txtuserid=user, btnlogin="Sign in")

    def open(self, path, data=None):
        reply = self.opener.open(URL + path, data and urllib.parse.urlencode(data).encode(), timeout=120)
        self.url, self.page = reply.geturl(), reply.read().decode()

    def post(self, **fields):
        state = dict(re.findall(r'name="(__\w+)"[^>]*value="([^"]*)"', self.page))
        self.open(self.url[len(URL):], {**state, **fields})

    def shown(self):
        return [int(n) for n in re.findall(r"Role (\d+)", self.page)], [b for b in BUTTONS if 'name="%s"' % b in self.page]


def test_visitor_is_sent_to_sign_in():
    browser = Browser()
    browser.open("Talents/Default.aspx")
    assert browser.url == URL + "Visitor/auditionbuilder.aspx"


def test_auditions_come_eight_a_page():
    browser = Browser("1")
    assert browser.shown() == (list(range(1, 9)), ["btnnext1", "btnlast1"])
    browser.post(btnnext1="Next")
    assert browser.shown() == (list(range(9, 17)), list(BUTTONS))
    browser.post(btnlast1="Last")
    assert browser.shown() == (list(range(17, 21)), ["btnfirst1", "btnprev1"])
    browser.post(btnprev1="Previous")
    assert browser.shown()[0] == list(range(9, 17))
    browser.post(btnfirst1="First")
    assert browser.shown()[0] == list(range(1, 9))


def test_applying_twice_is_refused():
    first, second = Browser("1"), Browser("2")
    first.post(__EVENTTARGET="DataList1$ctl02$LinkButton1")
    assert "You have successfully applied for audition" in first.page
    first.post(__EVENTTARGET="DataList1$ctl02$LinkButton1")
    assert "You Have already applied for this audition" in first.page
    second.post(__EVENTTARGET="DataList1$ctl02$LinkButton1")
    assert "You have successfully applied for audition" in second.page
    con = sqlite3.connect(os.path.join(DATA, "auditions.db"))
    assert con.execute("select audition_id, user_id from apply_audition").fetchall() == [(3, 1), (3, 2)]
