// STAND-IN for the native motion engine Mtasc.dll, which cannot be had here.
// It is not the engine: it runs no motion, commands no drive or I/O hardware, renders nothing but a
// blank BMP and keeps no state between processes. It interprets just the script statements that
// this suite's programs send (see ../../../shared/mtasc-standin.md and the README) over a store of
// named values, so that the programs start and their jobs run. Built by Mtasc/Mtasc.csproj
// with g++ into bin/libMtasc.so, which Mono loads for DllImport("Mtasc.dll").
#include <algorithm>
#include <cmath>
#include <cstdint>
#include <cstdio>
#include <cstring>
#include <fstream>
#include <map>
#include <memory>
#include <mutex>
#include <sstream>
#include <string>
#include <vector>

using namespace std;

enum { T_UNDEF = 1, T_DBL = 1 << 7, T_DWRD = 1 << 16, T_CLASSOBJ = 1 << 20, T_CONTAINER = 1 << 22, T_STRING = 1 << 23 };
enum { CB_PRINT = 1, CB_MESSAGEBOX = 17 };

struct Value {
    enum Kind { NONE, INT, DBL, STR, ARR } k = NONE;
    long long i = 0;
    double d = 0;
    string s;
    vector<Value> a;
    static Value I(long long v) { Value r; r.k = INT; r.i = v; return r; }
    static Value D(double v) { Value r; r.k = DBL; r.d = v; return r; }
    static Value S(const string& v) { Value r; r.k = STR; r.s = v; return r; }
    bool num() const { return k == INT || k == DBL; }
    double dv() const { return k == DBL ? d : (double)i; }
    long long iv() const { return k == DBL ? (long long)d : i; }
};

struct Node;
typedef shared_ptr<Node> NP;
struct Node {
    string name;                    // the path it was made under (TypeOf's name)
    Value v;
    vector<pair<string, NP>> mem;   // members in the order they were made
    NP ref;                         // set by "a => b"
};

struct Err {
    string msg;
};

static string lower(string s) {
    for (auto& c : s) c = (char)tolower((unsigned char)c);
    return s;
}
static NP R(NP n) {
    while (n && n->ref) n = n->ref;
    return n;
}
static bool has(NP n) {
    n = R(n);
    return n && (n->v.k != Value::NONE || !n->mem.empty());
}
static NP child(NP p, const string& key, bool create) {
    p = R(p);
    if (!p) return nullptr;
    string lk = lower(key);
    for (auto& m : p->mem)
        if (lower(m.first) == lk) return m.second;
    if (!create) return nullptr;
    NP n = make_shared<Node>();
    n->name = p->name.empty() ? key : (key[0] == '[' ? p->name + key : p->name + "." + key);
    p->mem.push_back(make_pair(key, n));
    return n;
}
static void removeChild(NP p, const string& key) {
    p = R(p);
    string lk = lower(key);
    for (size_t j = 0; j < p->mem.size(); j++)
        if (lower(p->mem[j].first) == lk) { p->mem.erase(p->mem.begin() + j); return; }
}
static NP temp(const Value& v) {
    NP n = make_shared<Node>();
    n->v = v;
    return n;
}
static NP deepCopy(NP src) {
    src = R(src);
    NP n = make_shared<Node>();
    n->v = src->v;
    for (auto& m : src->mem) n->mem.push_back(make_pair(m.first, deepCopy(m.second)));
    return n;
}

static int typeCode(NP n) {
    n = R(n);
    if (!n) return T_UNDEF;
    const Value& v = n->v;
    switch (v.k) {
    case Value::INT: return T_DWRD;
    case Value::DBL: return T_DBL;
    case Value::STR: return T_STRING;
    case Value::ARR: {
        bool dbl = false;
        for (auto& e : v.a) {
            if (e.k == Value::DBL) dbl = true;
            else if (e.k != Value::INT) return T_CONTAINER;
        }
        return dbl ? T_DBL : T_DWRD;
    }
    default: return n->mem.empty() ? T_UNDEF : T_CLASSOBJ;
    }
}

static string toStr(const Value& v) {
    if (v.k == Value::STR) return v.s;
    if (v.k == Value::INT) return to_string(v.i);
    if (v.k == Value::DBL) {
        ostringstream o;
        o.precision(15);
        o << v.d;
        return o.str();
    }
    return "";
}

// ---------------------------------------------------------------- engine state
static NP root;
static recursive_mutex mtx;
static thread_local int lockDepth = 0;
static int errFlag = 0;
static map<long long, unsigned long long> reg;   // I/O registers for "in" and "out"
typedef int (*Callback)(int* da, int fType, int nobj, void** objh);
static Callback callback = nullptr;

struct Lock {
    Lock() { mtx.lock(); lockDepth++; }
    ~Lock() { lockDepth--; mtx.unlock(); }
};

// ---------------------------------------------------------------- handles
struct Handle {
    int32_t arySize;
    int32_t type;
    uint64_t mtAddr;
    uint64_t buffer;
    uint32_t lockCnt;
};
struct Held {
    Value v;
    NP node;
};
static void fillHandle(Handle* h, NP n) {
    NP r = R(n);
    Held* held = new Held{r->v, r};
    h->type = typeCode(r);
    h->arySize = r->v.k == Value::STR ? (int32_t)r->v.s.size() + 1 : r->v.k == Value::ARR ? (int32_t)r->v.a.size() : 0;
    h->mtAddr = (uint64_t)(uintptr_t)r.get();
    h->buffer = (uint64_t)(uintptr_t)held;
    h->lockCnt = 1;
}

// The callback runs with the store unlocked: it may be waiting on the UI thread, which may call in.
static int callBack(int agId, int fType, int fIndex, NP obj) {
    if (!callback) return 0;
    Handle h;
    fillHandle(&h, obj);
    void* hp[1] = {&h};
    int da[2] = {agId, fIndex};
    int depth = lockDepth;
    for (int j = 0; j < depth; j++) { lockDepth--; mtx.unlock(); }
    int r = callback(da, fType, 1, hp);
    for (int j = 0; j < depth; j++) { mtx.lock(); lockDepth++; }
    delete (Held*)(uintptr_t)h.buffer;
    return r;
}

// ---------------------------------------------------------------- tokens
struct Tok {
    char k;          // n number, s string, i identifier, o operator, ( ) [ ] . ; and e end
    string s;
    Value num;
    bool attr = false;  // the identifier followed "!A?": a settings attribute
};

static vector<Tok> tokenize(const string& src) {
    vector<Tok> t;
    size_t i = 0, n = src.size();
    bool attr = false;   // set by "!A?" for the identifier that follows
    auto push = [&](char k, const string& s) { Tok x; x.k = k; x.s = s; t.push_back(x); };
    while (i < n) {
        char c = src[i];
        if (c == '\n' || c == ';') { push(';', ";"); i++; continue; }
        if (isspace((unsigned char)c) || c == '@') { i++; continue; }
        if (c == '/' && i + 1 < n && src[i + 1] == '/') { while (i < n && src[i] != '\n') i++; continue; }
        if (c == '!' && i + 2 < n && ((src[i + 1] == 'E' && src[i + 2] == '!') || (src[i + 1] == 'A' && (src[i + 2] == '!' || src[i + 2] == '?')))) { attr = src[i + 2] == '?'; i += 3; continue; }
        bool neg = c == '-' && i + 1 < n && isdigit((unsigned char)src[i + 1]) && (i == 0 || isspace((unsigned char)src[i - 1]) || src[i - 1] == '(');
        if (isdigit((unsigned char)c) || neg) {
            size_t st = i;
            if (neg) i++;
            Tok x;
            x.k = 'n';
            if (src[i] == '0' && i + 1 < n && (src[i + 1] == 'x' || src[i + 1] == 'X')) {
                i += 2;
                size_t hs = i;
                while (i < n && isxdigit((unsigned char)src[i])) i++;
                x.num = Value::I((long long)stoull(src.substr(hs, i - hs), nullptr, 16) * (neg ? -1 : 1));
            } else {
                bool dbl = false;
                while (i < n && (isdigit((unsigned char)src[i]) || src[i] == '.' || ((src[i] == 'e' || src[i] == 'E') && i + 1 < n && (isdigit((unsigned char)src[i + 1]) || src[i + 1] == '-')))) {
                    if (!isdigit((unsigned char)src[i])) dbl = true;
                    if ((src[i] == 'e' || src[i] == 'E') && src[i + 1] == '-') i++;
                    i++;
                }
                string txt = src.substr(st, i - st);
                x.num = dbl ? Value::D(strtod(txt.c_str(), nullptr)) : Value::I(strtoll(txt.c_str(), nullptr, 10));
                if (i < n && (src[i] == 'L' || src[i] == 'l')) i++;
            }
            x.s = src.substr(st, i - st);
            t.push_back(x);
            continue;
        }
        if (c == '"') {
            string s;
            i++;
            while (i < n && src[i] != '"') {
                if (src[i] == '\\' && i + 1 < n && (src[i + 1] == '\\' || src[i + 1] == '"')) i++;
                s += src[i++];
            }
            if (i >= n) throw Err{"unterminated string"};
            i++;
            push('s', s);
            continue;
        }
        if (c == '\'' && i + 2 < n && src[i + 2] == '\'') {
            Tok x;
            x.k = 'n';
            x.num = Value::I((unsigned char)src[i + 1]);
            x.s = src.substr(i, 3);
            t.push_back(x);
            i += 3;
            continue;
        }
        if (isalpha((unsigned char)c) || c == '_') {
            size_t st = i;
            while (i < n && (isalnum((unsigned char)src[i]) || src[i] == '_')) i++;
            push('i', src.substr(st, i - st));
            t.back().attr = attr;
            attr = false;
            continue;
        }
        if (strchr("()[].", c)) { push(c, string(1, c)); i++; continue; }
        string two = src.substr(i, 2);
        if (two == "==" || two == "!=" || two == "<=" || two == ">=" || two == "=>") { push('o', two); i += 2; continue; }
        if (strchr("=<>+-*/&", c)) { push('o', string(1, c)); i++; continue; }
        throw Err{string("unexpected character '") + c + "'"};
    }
    push('e', "");
    return t;
}

// ---------------------------------------------------------------- evaluation
static NP runText(const string& text);
static NP runFile(const string& path);

static void setValue(NP target, const Value& v) {
    target = R(target);
    if (target->v.k == Value::DBL && v.k == Value::INT) target->v = Value::D((double)v.i);
    else target->v = v;
}
static void assign(NP target, NP src) {
    src = R(src);
    NP copy = deepCopy(src);
    target = R(target);
    setValue(target, copy->v);
    target->mem = copy->mem;
}

struct Comp {
    bool idx;
    string key;
    Value iv;
    bool attr = false;
};

struct Parser {
    vector<Tok> t;
    size_t p = 0, end = 0;

    const Tok& cur() { return t[p]; }
    bool at(char k, const char* s = nullptr) {
        return p < end && t[p].k == k && (!s || lower(t[p].s) == lower(s));
    }
    void expect(char k) {
        if (!at(k)) throw Err{string("expected '") + k + "' near '" + (p < end ? t[p].s : string("end")) + "'"};
        p++;
    }
    bool atBinop() {
        if (p >= end) return false;
        if (t[p].k == 'o') return t[p].s != "=" && t[p].s != "=>";
        if (t[p].k == 'i') { string l = lower(t[p].s); return l == "and" || l == "or" || l == "xor"; }
        return false;
    }
    // Can the token start an argument of "name arg ..."?
    bool atArg() {
        if (p >= end) return false;
        char k = t[p].k;
        if (k == 'n' || k == 's' || k == '(') return true;
        if (k == 'i') return !atBinop();
        return false;
    }

    NP need(NP n, const string& what) {
        if (!has(n)) throw Err{"undefined: " + what};
        return R(n);
    }

    NP expr() {
        NP a = unary();
        if (!atBinop()) return a;
        string op = lower(t[p].s);
        p++;
        NP b = expr();
        Value x = need(a, "left operand")->v, y = need(b, "right operand")->v;
        return temp(binop(op, x, y));
    }

    static Value binop(const string& op, const Value& x, const Value& y) {
        if (op == "&") return Value::S(toStr(x) + toStr(y));
        if (op == "==" || op == "!=") {
            bool eq;
            if (x.num() && y.num()) eq = x.dv() == y.dv();
            else if (x.k == Value::STR && y.k == Value::STR) eq = x.s == y.s;
            else eq = false;
            return Value::I((op == "==") == eq);
        }
        if (op == "+" && (x.k == Value::STR || y.k == Value::STR)) return Value::S(toStr(x) + toStr(y));
        if (!x.num() || !y.num()) throw Err{"operator " + op + " needs numbers"};
        if (op == "<") return Value::I(x.dv() < y.dv());
        if (op == ">") return Value::I(x.dv() > y.dv());
        if (op == "<=") return Value::I(x.dv() <= y.dv());
        if (op == ">=") return Value::I(x.dv() >= y.dv());
        if (op == "and") return Value::I(x.iv() & y.iv());
        if (op == "or") return Value::I(x.iv() | y.iv());
        if (op == "xor") return Value::I(x.iv() ^ y.iv());
        if (x.k == Value::INT && y.k == Value::INT) {
            if (op == "+") return Value::I(x.i + y.i);
            if (op == "-") return Value::I(x.i - y.i);
            if (op == "*") return Value::I(x.i * y.i);
            if (y.i == 0) throw Err{"division by zero"};
            return Value::I(x.i / y.i);
        }
        if (op == "+") return Value::D(x.dv() + y.dv());
        if (op == "-") return Value::D(x.dv() - y.dv());
        if (op == "*") return Value::D(x.dv() * y.dv());
        return Value::D(x.dv() / y.dv());
    }

    NP unary() {
        if (at('o', "-")) {
            p++;
            Value v = need(unary(), "operand of -")->v;
            return temp(v.k == Value::DBL ? Value::D(-v.d) : Value::I(-v.iv()));
        }
        if (at('o', "*")) { p++; return unary(); }
        return primary(true);
    }

    // allowArgs: a path may take arguments ("P.m a1 a2"); not inside another's argument list.
    NP primary(bool allowArgs) {
        if (at('o', "*")) { p++; return primary(allowArgs); }
        if (at('n')) return temp(t[p++].num);
        if (at('s')) return temp(Value::S(t[p++].s));
        if (at('o', "&")) {
            p++;
            expect('(');
            NP v = need(expr(), "&()");
            expect(')');
            return temp(Value::S(toStr(v->v)));
        }
        if (at('(')) {
            p++;
            NP v = expr();
            expect(')');
            return path(v, true, allowArgs);
        }
        if (at('i', "array")) {
            p++;
            if (!at('n')) throw Err{"array needs a count"};
            long long cnt = t[p++].num.iv();
            Value a;
            a.k = Value::ARR;
            while (at('n') && (long long)a.a.size() < cnt) a.a.push_back(t[p++].num);
            Value last = a.a.empty() ? Value::I(0) : a.a.back();
            while ((long long)a.a.size() < cnt) a.a.push_back(last);
            return temp(a);
        }
        if (at('i', "gcnew")) {
            p++;
            expect('i');
            Value a;
            a.k = Value::ARR;
            return temp(a);
        }
        if (at('i', "typeof")) {
            p++;
            NP x = primary(false);
            NP n = make_shared<Node>();
            child(n, "type", true)->v = Value::I(has(x) ? typeCode(x) : T_UNDEF);
            child(n, "name", true)->v = Value::S(has(x) ? R(x)->name : "");
            return n;
        }
        if (at('i', "in")) {
            p++;
            NP d = need(primary(false), "in");
            unsigned long long r = reg[need(child(d, "adr", false), "adr")->v.iv()];
            long long inv = need(child(d, "inv", false), "inv")->v.iv(), mask = need(child(d, "mask", false), "mask")->v.iv();
            return temp(Value::I((long long)((r ^ inv) & mask)));
        }
        if (at('i')) return path(nullptr, false, allowArgs);
        throw Err{"unexpected '" + (p < end ? t[p].s : string("end")) + "'"};
    }

    void comps(vector<Comp>& c, bool first) {
        if (first) { c.push_back(Comp{false, t[p].s, Value(), t[p].attr}); p++; }
        for (;;) {
            if (at('.') && p + 1 < end && t[p + 1].k == 'i') { p++; c.push_back(Comp{false, t[p].s, Value(), t[p].attr}); p++; }
            else if (at('[')) {
                p++;
                Value iv = need(expr(), "index")->v;
                expect(']');
                c.push_back(Comp{true, "", iv});
            } else break;
        }
    }

    // One step along a path; create makes missing members.
    static NP step(NP n, const Comp& c, bool create) {
        n = R(n);
        if (!n) return nullptr;
        if (!c.idx) return child(n, c.key, create);
        if (n->v.k == Value::ARR) {
            if (c.iv.k == Value::STR) {
                for (auto& e : n->v.a)
                    if (e.k == Value::STR && e.s == c.iv.s) return temp(e);
                return nullptr;
            }
            long long j = c.iv.iv();
            if (j >= 0 && j < (long long)n->v.a.size()) return temp(n->v.a[j]);
            return nullptr;
        }
        return child(n, "[" + toStr(c.iv) + "]", create);
    }
    static NP walk(NP base, bool hasBase, const vector<Comp>& c, size_t upto, bool create) {
        NP n = hasBase ? base : root;
        for (size_t j = 0; j < upto && n; j++) n = step(n, c[j], create);
        return n;
    }

    vector<NP> args(bool allow) {
        vector<NP> a;
        while (allow && atArg()) a.push_back(primary(false));
        return a;
    }

    NP path(NP base, bool hasBase, bool allowArgs) {
        vector<Comp> c;
        comps(c, !hasBase);
        if (c.empty()) return base;
        string last = c.back().idx ? "" : lower(c.back().key);
        NP parent = walk(base, hasBase, c, c.size() - 1, false);
        // built-in members
        if (last == "print" && allowArgs) {
            NP x = need(expr(), "print");
            int agId = -1;
            if (parent) {
                string nm = R(parent)->name;
                size_t b = nm.rfind('[');
                if (b != string::npos) agId = atoi(nm.c_str() + b + 1);
            }
            callBack(agId, CB_PRINT, 0, x);
            return nullptr;
        }
        if (last == "_mt2xml" || last == "add" || last == "setoctrans" || last == "g3init" || last == "get" || last == "rcall" || last == "_elexists" || last == "_getnames" || last == "bmisave") {
            vector<NP> a = args(allowArgs);
            NP pp = walk(base, hasBase, c, c.size() - 1, last == "_mt2xml" || last == "g3init" || last == "setoctrans");
            if (last == "_mt2xml") { if (a.size() < 1) throw Err{"_Mt2Xml needs a value"}; assign(pp, need(a[0], "_Mt2Xml")); return nullptr; }
            if (last == "setoctrans") { if (!a.empty()) assign(child(pp, "iOcTrans", true), need(a[0], "setOcTrans")); return nullptr; }
            if (last == "g3init") {
                if (a.size() < 3) throw Err{"g3Init needs w h file"};
                NP g = child(pp, "g3", true);
                assign(child(g, "_w", true), need(a[0], "w"));
                assign(child(g, "_h", true), need(a[1], "h"));
                assign(child(g, "_file", true), need(a[2], "file"));
                return nullptr;
            }
            if (last == "bmisave") { bmiSave(need(pp, "g3")); return nullptr; }
            if (last == "add") { NP l = need(pp, "list"); if (a.empty()) throw Err{"add needs a value"}; l->v.k = Value::ARR; l->v.a.push_back(need(a[0], "add")->v); return nullptr; }
            if (last == "get" && !a.empty()) return smcGet(toStr(need(a[0], "get")->v));
            if (last == "rcall" && !a.empty()) return runText(toStr(need(a[0], "rcall")->v));
            if (last == "_elexists") return temp(Value::I(!a.empty() && has(child(pp, toStr(need(a[0], "_elExists")->v), false))));
            if (last == "_getnames") {
                Value l;
                l.k = Value::ARR;
                if (has(pp)) for (auto& m : R(pp)->mem) l.a.push_back(Value::S(m.first));
                return temp(l);
            }
        }
        // the debugger's settings of a script thread (MtTrace): "dbg[i].MtLock 1"; a settings
        // attribute (LaaAxes): "PATH.!A?name v"
        if ((last == "mtlock" || last == "breakonobjid" || c.back().attr) && atArg() && allowArgs) {
            vector<NP> a = args(true);
            assign(walk(base, hasBase, c, c.size(), true), need(a[0], last));
            return nullptr;
        }
        NP n = walk(base, hasBase, c, c.size(), false);
        if (last == "arysize" && !has(n) && parent) {
            NP pr = R(parent);
            if (pr->v.k == Value::ARR) return temp(Value::I((long long)pr->v.a.size()));
            long long k = 0;
            while (child(pr, "[" + to_string(k) + "]", false)) k++;
            return temp(Value::I(k));
        }
        vector<NP> a = args(allowArgs);
        if (a.empty()) return n;
        NP m = n;
        for (auto& x : a) m = m ? step(m, Comp{true, "", need(x, "argument")->v}, false) : nullptr;
        if (has(m)) return m;
        if (a.size() == 1) return a[0];
        return nullptr;
    }

    static NP smcGet(const string& cmd) {
        NP smc = child(root, "smc", true);
        try {
            NP v = runText(cmd);
            if (has(v)) {
                NP c = deepCopy(v);
                removeChild(smc, "obj");   // a new result, not a value written into the last one's type
                assign(child(smc, "obj", true), c);
                child(smc, "objType", true)->v = Value::I(typeCode(c));
            } else {
                removeChild(smc, "obj");
                child(smc, "objType", true)->v = Value::I(-2);
            }
        } catch (Err& e) {
            child(smc, "obj", true)->v = Value::S(e.msg);
            R(child(smc, "obj", true))->mem.clear();
            child(smc, "objType", true)->v = Value::I(-1);
        }
        return nullptr;
    }

    static void bmiSave(NP g3) {
        int w = (int)need0(child(g3, "_w", false))->v.iv(), h = (int)need0(child(g3, "_h", false))->v.iv();
        string file = toStr(need0(child(g3, "_file", false))->v);
        int row = (w * 3 + 3) & ~3;
        uint32_t size = 54 + row * h;
        unsigned char hd[54] = {'B', 'M'};
        auto put = [&](int at, uint32_t v) { for (int b = 0; b < 4; b++) hd[at + b] = (unsigned char)(v >> (8 * b)); };
        put(2, size); put(10, 54); put(14, 40); put(18, w); put(22, h);
        hd[26] = 1; hd[28] = 24;
        put(34, row * h);
        ofstream f(file, ios::binary);
        if (!f) throw Err{"bmiSave: cannot write " + file};
        f.write((char*)hd, 54);
        vector<char> line(row, (char)0xFF);
        for (int y = 0; y < h; y++) f.write(line.data(), row);
    }
    static NP need0(NP n) {
        if (!has(n)) throw Err{"g3Init was not called"};
        return R(n);
    }

    // One statement between semicolons; returns its value, or null for none.
    NP statement() {
        if (p >= end) return nullptr;
        // assignment or reference at depth 0
        int depth = 0;
        for (size_t j = p; j < end; j++) {
            char k = t[j].k;
            if (k == '(' || k == '[') depth++;
            else if (k == ')' || k == ']') depth--;
            else if (depth == 0 && k == 'o' && (t[j].s == "=" || t[j].s == "=>")) {
                size_t rhs = j + 1;
                Parser lp;
                lp.t = t; lp.p = p; lp.end = j;
                vector<Comp> c;
                if (!lp.at('i')) throw Err{"assignment needs a name"};
                lp.comps(c, true);
                if (lp.p != j) throw Err{"bad assignment target"};
                if (t[j].s == "=>") {
                    Parser rp;
                    rp.t = t; rp.p = rhs; rp.end = end;
                    NP target = rp.expr();
                    if (!has(target)) throw Err{"=> needs an existing object"};
                    NP n = walk(nullptr, false, c, c.size(), true);
                    n->ref = R(target);
                    return nullptr;
                }
                if (rhs + 1 == end && t[rhs].k == 'i' && lower(t[rhs].s) == "nullptr") {
                    NP parent = walk(nullptr, false, c, c.size() - 1, false);
                    if (parent && !c.back().idx) removeChild(parent, c.back().key);
                    return nullptr;
                }
                Parser rp;
                rp.t = t; rp.p = rhs; rp.end = end;
                NP v = R(rp.statement());
                if (!has(v)) throw Err{"no value to assign"};
                v = deepCopy(v);
                NP parent = walk(nullptr, false, c, c.size() - 1, true);
                const Comp& lc = c.back();
                NP pr = R(parent);
                if (lc.idx && pr->v.k == Value::ARR && lc.iv.k != Value::STR) {
                    long long i = lc.iv.iv();
                    if (i < 0) throw Err{"negative index"};
                    if (i >= (long long)pr->v.a.size()) pr->v.a.resize(i + 1, Value::I(0));
                    Value& e = pr->v.a[i];
                    e = (e.k == Value::DBL && v->v.k == Value::INT) ? Value::D((double)v->v.i) : v->v;
                } else if (lc.idx && pr->v.k == Value::STR && v->v.num()) {
                    long long i = lc.iv.iv();
                    if (i >= 0 && i <= (long long)pr->v.s.size()) {
                        if (v->v.iv() == 0) pr->v.s.resize(i);
                        else if (i < (long long)pr->v.s.size()) pr->v.s[i] = (char)v->v.iv();
                    }
                } else assign(step(parent, lc, true), v);
                return v;
            }
        }
        if (at('i')) {
            string w = lower(t[p].s);
            if (w == "fcall" || w == "fcallp") {
                p++;
                NP f = need(expr(), "file name");
                if (p < end) primary(false);   // the argument of fcallP
                runFile(toStr(f->v));
                return nullptr;
            }
            if (w == "print") {
                p++;
                callBack(-1, CB_PRINT, 0, need(expr(), "print"));
                return nullptr;
            }
            if (w == "msgbox") {
                p++;
                vector<NP> a = args(true);
                if (a.empty()) throw Err{"MsgBox needs a text"};
                int type = a.size() > 2 ? (int)need(a[2], "MsgBox type")->v.iv() : 0;
                int r = callBack(-1, CB_MESSAGEBOX, type, need(a[0], "MsgBox text"));
                return temp(Value::I(r));
            }
            if (w == "scall") {
                p++;
                vector<Comp> c;
                comps(c, true);
                NP v = need(primary(false), "scall value");
                assign(walk(nullptr, false, c, c.size(), true), v);
                return nullptr;
            }
            if (w == "out") {
                p++;
                NP d = need(primary(false), "out");
                long long v = need(primary(false), "out value")->v.iv();
                long long adr = need(child(d, "adr", false), "adr")->v.iv();
                unsigned long long inv = need(child(d, "inv", false), "inv")->v.iv(), mask = need(child(d, "mask", false), "mask")->v.iv();
                reg[adr] = (reg[adr] & ~mask) | (((unsigned long long)v ^ inv) & mask);
                return nullptr;
            }
            if (w == "local") { p = end; return nullptr; }
        }
        // A bare name that is not defined gives no value: a command the stand-in does not run.
        NP v = expr();
        if (p < end) throw Err{"unexpected '" + t[p].s + "'"};
        return v;
    }
};

static NP runTokens(const vector<Tok>& t) {
    NP last;
    size_t s = 0;
    for (size_t j = 0; j < t.size(); j++) {
        if (t[j].k == ';' || t[j].k == 'e') {
            if (j > s) {
                Parser ps;
                ps.t = t; ps.p = s; ps.end = j;
                last = ps.statement();
            }
            s = j + 1;
        }
    }
    return last;
}
static NP runText(const string& text) {
    return runTokens(tokenize(text));
}
static NP runFile(const string& path) {
    ifstream f(path);
    if (!f) throw Err{"cannot open " + path};
    stringstream ss;
    ss << f.rdbuf();
    try {
        runText(ss.str());
    } catch (Err& e) {
        throw Err{path + ": " + e.msg};
    }
    return nullptr;
}

// ---------------------------------------------------------------- exports
extern "C" {

int MtInit(const char* appPath, const char* appName, void* appProp, Callback cb) {
    Lock l;
    root = make_shared<Node>();
    reg.clear();
    callback = cb;
    errFlag = 0;
    NP app = child(root, "MtApp", true);
    child(app, "path", true)->v = Value::S(appPath ? appPath : "");
    child(app, "appName", true)->v = Value::S(appName ? appName : "");
    child(app, "platform", true)->v = Value::S("linux");
    child(root, "MB_OK", true)->v = Value::I(0);
    child(root, "MB_OKCANCEL", true)->v = Value::I(1);
    child(root, "MB_YESNOCANCEL", true)->v = Value::I(3);
    child(root, "MB_YESNO", true)->v = Value::I(4);
    child(root, "T_classObj", true)->v = Value::I(T_CLASSOBJ);
    return 0;
}

void MtClose() {
    Lock l;
    callback = nullptr;
}

int MtExec(const char* cmd) {
    Lock l;
    errFlag = 0;
    if (!root) return errFlag = 1;
    try {
        runText(cmd);
    } catch (Err& e) {
        errFlag = 1;
        fprintf(stderr, "Mtasc stand-in: %s: %s\n", cmd, e.msg.c_str());
    }
    return errFlag;
}

int MtGetErrFlag() {
    Lock l;
    return errFlag;
}

int MtObjGetAndLock(const char* cmd, Handle* h) {
    Lock l;
    if (!root) return 0;
    try {
        NP v = runText(cmd);
        if (!has(v)) return 0;
        fillHandle(h, v);
        return 1;
    } catch (Err&) {
        return 0;
    }
}

void MtObjReadData(Handle* h, int index, long long* pLong, double* pDouble, char* str, int strBufferSize, int* strReturnedSize) {
    Held* held = (Held*)(uintptr_t)h->buffer;
    if (!held) return;
    const Value* v = &held->v;
    if (v->k == Value::STR) {
        int n = (int)min((size_t)max(strBufferSize - 1, 0), v->s.size());
        if (str && strBufferSize > 0) { memcpy(str, v->s.data(), n); str[n] = 0; }
        if (strReturnedSize) *strReturnedSize = n;
        return;
    }
    if (v->k == Value::ARR) {
        if (index < 0 || index >= (int)v->a.size()) return;
        v = &v->a[index];
    }
    if (v->k == Value::INT) { *pLong = v->i; *pDouble = (double)v->i; }
    else if (v->k == Value::DBL) { *pDouble = v->d; *pLong = (long long)v->d; }
}

void MtObjUnlock(Handle* h) {
    delete (Held*)(uintptr_t)h->buffer;
    h->buffer = 0;
    h->lockCnt = 0;
}

int MtdTraceRead(Handle* h, int type0, int type1, int iSrcPrv, int lai, double* p0, double* p1, bool readNew) {
    Lock l;
    Held* held = (Held*)(uintptr_t)(h ? h->buffer : 0);
    if (held && held->node) {
        auto read = [&](int type) {
            NP n = Parser::step(child(held->node, "trace", false), Comp{true, "", Value::I(lai)}, false);
            n = Parser::step(n, Comp{true, "", Value::I(type)}, false);
            return has(n) && R(n)->v.num() ? R(n)->v.dv() : 0.0;
        };
        p0[0] = read(type0);
        p1[0] = read(type1);
    }
    return readNew ? (iSrcPrv + 1) % 256 : iSrcPrv;
}
}
