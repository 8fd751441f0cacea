#!/usr/bin/env python3
"""Writes the .resx that a Properties/*.Designer.cs asks for (see README, "Resources").

Strings take the value that the Designer's "Looks up a localized string similar to" comment (or the
German "Sucht eine lokalisierte Zeichenfolge, die ... ähnelt") gives,
else a text made from the key; images, icons and other binaries point at the blank placeholders in
placeholders/. Prints the EmbeddedResource line (with the manifest name the ResourceManager asks
for) to put into the part's project. An existing .resx is left alone unless --force is given.
usage: tools/resx-from-designer.py path/to/X.Designer.cs [--force]

Given forms' or user controls' X.resx instead, adds to each what its InitializeComponent (in
X.Designer.cs, else X.cs; a base class's from the same folder first) leaves to ApplyResources and
the .resx lacks: the controls' Location and Size, the window's ClientSize, and a Text (the name's
words) where neither code nor .resx sets one. Parents come from Controls.Add, order from the
Designer; per parent a plain flow: a label beside the field it names (above a list or a lone
field), check and radio boxes side by side, other controls one a line, buttons in a row at the
bottom, containers sized to their children. Docked controls and components keep what they have.
usage: tools/resx-from-designer.py path/to/X.resx ...
"""
import os, re, sys, html

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PH = os.path.join(ROOT, 'placeholders')
KINDS = {
    'byte[]': ('blank.tif', 'System.Byte[], mscorlib'),
    'System.Drawing.Bitmap': ('blank.png', 'System.Drawing.Bitmap, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'),
    'System.Drawing.Icon': ('blank.ico', 'System.Drawing.Icon, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'),
    'System.IO.UnmanagedMemoryStream': ('blank.wav', 'System.IO.MemoryStream, mscorlib'),
}

def words(key):
    s = re.sub(r'[_]+', ' ', key)
    s = re.sub(r'(?<=[a-z0-9])(?=[A-Z])', ' ', s)
    return s.strip()

def main(path, force):
    src = open(path, encoding='utf-8-sig').read()
    m = re.search(r'ResourceManager\("([^"]+)"', src)
    manifest = m.group(1) + '.resources'
    out = re.sub(r'\.Designer\.cs$', '.resx', path)
    rows = []
    # each property: optional doc comment, then type, name, getter with the key
    for pm in re.finditer(r'((?:[ \t]*///[^\n]*\n)*)[^\n]*?static\s+(?:global::)?([\w.\[\]]+)\s+(\w+)\s*\{\s*get\s*\{(.*?)\}', src, re.S):
        doc, typ, prop, body = pm.groups()
        km = re.search(r'Get(?:String|Object|Stream)\("([^"]+)"', body)
        if not km or prop in ('ResourceManager', 'Culture'):
            continue
        key = km.group(1)
        typ = typ.replace('global::', '')
        if typ in ('string', 'System.String'):
            dm = (re.search(r'localized string similar to (.*?)\s*(?:///\s*)?</summary>', doc, re.S)
                  or re.search(r'Zeichenfolge, die (.*?) ?ähnelt\.\s*(?:///\s*)?</summary>', doc, re.S))
            if dm:
                val = re.sub(r'\n\s*///\s?', '\n', dm.group(1)).strip()
                val = re.sub(r'\s*\[rest of string was truncated\]";?\.?$', '', val)
                if val.endswith('.'):
                    val = val[:-1]
            else:
                val = words(key)
            rows.append('  <data name="%s" xml:space="preserve">\n    <value>%s</value>\n  </data>' % (key, html.escape(html.unescape(val), quote=False)))
        else:
            fname, tname = KINDS.get(typ, KINDS['byte[]'])
            rel = os.path.relpath(os.path.join(PH, fname), os.path.dirname(out)).replace('/', '\\')
            rows.append('  <data name="%s" type="System.Resources.ResXFileRef, System.Windows.Forms">\n    <value>%s;%s</value>\n  </data>' % (key, rel, tname))
    if os.path.exists(out) and not force:
        print('exists, left alone:', out)
    else:
        with open(out, 'w', encoding='utf-8') as f:
            f.write('<?xml version="1.0" encoding="utf-8"?>\n<root>\n')
            f.write('  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>\n')
            f.write('  <resheader name="version"><value>2.0</value></resheader>\n')
            f.write('  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n')
            f.write('  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n')
            f.write('\n'.join(rows) + '\n</root>\n')
        print('wrote %s (%d entries)' % (out, len(rows)))
    print('<EmbeddedResource Update="%s" LogicalName="%s" />' % (re.sub(r'^.*?/(src/)', r'\1', out), manifest))

TYPEWORDS = set('lbl label txt tx txtbo text btn button chk bx box cmb cbx combo grp grpx gr gro bo group '
                'rbtn ra but radio check checkbox caption rtxt pi form dialog'.split())

def tokens(name):
    return [t.lower() for t in re.findall(r'[A-Z]+(?![a-z])|[A-Z]?[a-z]+|\d+', name)]

def init_body(cs):
    src = open(cs, encoding='utf-8-sig').read() if os.path.exists(cs) else ''
    m = re.search(r'void\s+InitializeComponent\s*\(\s*\)\s*\{', src)
    if not m:
        return None
    d, i = 1, m.end()
    while d:
        d += {'{': 1, '}': -1}.get(src[i], 0)
        i += 1
    return src[m.end():i]

def layout(path):
    base = path[:-5]
    code = ''.join(open(c, encoding='utf-8-sig').read() for c in (base + '.Designer.cs', base + '.cs') if os.path.exists(c))
    own = init_body(base + '.Designer.cs') or init_body(base + '.cs')
    sup = re.search(r'class\s+%s\s*:\s*([\w.]+)' % os.path.basename(base), code).group(1).split('.')[-1]
    inherited = init_body(os.path.join(os.path.dirname(path), sup + '.cs')) or ''
    body = inherited + own
    resx = open(path, encoding='utf-8-sig').read()
    keys = set(re.findall(r'<data name="([^"]+)"', resx))
    types = dict(re.findall(r'this\.(\w+)\s*=\s*new\s+(?:global::)?[\w.]*?(\w+)\s*\(', body))
    order = list(types)
    parent = {c: p or '$this' for p, c in re.findall(r'this(?:\.(\w+))?\.Controls\.Add\(this\.(\w+)\)', body)}
    docked = {c for c in order if re.search(r'this\.%s\.Dock\s*=' % c, body) or c + '.Dock' in keys}
    def kind(c):
        t = types.get(c, '')
        if c in parent.values() or re.search(r'(GroupBox|Panel)$', t): return 'box'
        for k, rx in (('flow', 'RadioButton|CheckBox|PictureBox'), ('button', 'Button'), ('label', 'Label'),
                      ('big', 'RichTextBox|List\w*|TreeView|DataGridView|UserControl|ProgressBar')):
            if re.search(r'(%s)$' % rx, t, re.I): return k
        return 'field'
    def text(c):
        m = re.search(r'<data name="%s\.Text"[^>]*>\s*<value>(.*?)</value>' % re.escape(c), resx, re.S)
        m = m or re.search(r'\b%s\.Text\s*=\s*"([^"]*)"' % c, code)
        return m.group(1) if m else added.get(c)
    width = lambda c, pad: 7 * len(text(c) or 'x' * 12) + pad
    added = {}
    for c in ['$this'] + order:
        shows = sup == 'Form' if c == '$this' else re.search(r'(Label|Button|CheckBox|GroupBox)$', types[c], re.I)
        sets = re.search(r'\b%s\.Text\s*\+?=(?!=)' % ('this' if c == '$this' else re.escape(c)), code) \
            or c == '$this' and re.search(r'^\s*Text\s*=', code, re.M)
        if shows and c + '.Text' not in keys and not sets:
            name = os.path.basename(base) if c == '$this' else c
            w = [t for t in words(name).split() if t.lower() not in TYPEWORDS] or words(name).split()
            added[c] = ' '.join(w)[:1].upper() + ' '.join(w)[1:]
    pos = {}
    def place(p, W, x0, y, bottom):
        kids = [c for c in order if parent.get(c) == p]
        labels = [c for c in kids if kind(c) == 'label']
        fields = [c for c in kids if kind(c) in ('field', 'big')]
        score = lambda l, f: len(set(tokens(l)) & set(tokens(f))) / len(set(tokens(l)) | set(tokens(f)))
        pair = {}
        for s, d, l, f in sorted((-score(l, f), abs(kids.index(l) - kids.index(f)), l, f) for l in labels for f in fields):
            if s < 0 and l not in pair and f not in pair:
                pair[l], pair[f] = f, l
        for l in labels:
            free = sorted((kind(f) == 'big', abs(kids.index(l) - kids.index(f)), f) for f in fields if f not in pair)
            if l not in pair and free:
                pair[l], pair[free[0][2]] = free[0][2], l
        beside = {l for l in labels if l in pair and kind(pair[l]) == 'field' and len(kids) > 2}
        lw = min(max([60] + [width(l, 6) for l in beside]), W // 2)
        fx, lh = None, 0
        for c in kids:
            k = kind(c)
            if k == 'button' or c in pos:
                continue
            if k == 'flow' or k == 'label' and not fields:
                w, h = (32, 32) if types[c].endswith('PictureBox') else (min(W, width(c, 6)), 15) if k == 'label' \
                    else (width(c, 24), 20)
                if fx is None or fx + w > x0 + W:
                    y, fx, lh = (y + lh + 6 if fx is not None else y), x0, 0
                pos[c], fx, lh = (fx, y, w, h), fx + w + 6, max(lh, h)
                continue
            if fx is not None:
                y, fx = y + lh + 6, None
            l = (c if k == 'label' else pair[c]) if c in pair else None
            f = pair[l] if l else c
            if l in beside:
                pos[l], pos[f] = (x0, y + 3, lw, 15), (x0 + lw + 6, y, min(200, W - lw - 6), 21)
                y += 27
                continue
            if l:
                pos[l], y = (x0, y, W, 15), y + 18
            k = kind(f)
            if k == 'box':
                g = types[f].endswith('GroupBox')
                h = place(f, W - 16 if g else W - 12, 8 if g else 6, 20 if g else 6, 8 if g else 6) if f in parent.values() else 30
            else:
                h = {'field': 21, 'big': 100, 'label': 15 * (width(f, 6) // W + 1)}[k]
            pos[f], y = (x0, y, min(W, width(f, 6)) if k == 'label' and text(f) else W, h), y + h + 6
        if fx is not None:
            y += lh + 6
        row, x = [c for c in kids if kind(c) == 'button'], x0 + W
        for c in reversed(row):
            w = max(75, width(c, 16))
            if x - w < x0:
                x, y = x0 + W, y + 29
            x -= w
            pos[c] = (x, y, w, 23)
            x -= 6
        return (y + 29 if row else y) + bottom - 6
    sm = re.search(r'<data name="\$this\.(?:Client)?Size"[^>]*>\s*<value>(\d+), (\d+)', resx)
    W = int(sm.group(1)) - (16 if sup == 'Form' else 0) - 24 if sm else 376
    H = place('$this', W, 12, 12, 12)
    applied = ['$this'] + [c for c in order if re.search(r'ApplyResources\(this\.%s,' % c, own)]
    rows = []
    PT = 'type="System.Drawing.%s, System.Drawing"'
    for c in applied[1:] + ['$this']:
        if c in added:
            rows.append(('%s.Text' % c, 'xml:space="preserve"', html.escape(added[c], quote=False)))
        props = (('ClientSize', (W + 24, H)),) if c == '$this' else (('Location', pos[c][:2]), ('Size', pos[c][2:])) if c in pos and c not in docked else ()
        for prop, v in props:
            if c == '$this' and (sm or re.search(r'this\.(Client)?Size\s*=', own)) or '%s.%s' % (c, prop) in keys \
                    or re.search(r'this\.%s\.%s\s*=' % (c, prop), own):
                continue
            rows.append(('%s.%s' % (c, prop), PT % ('Point' if prop == 'Location' else 'Size'), '%d, %d' % v))
    sep = '\n    ' if '\n    <value>' in resx else ''
    new = ''.join('  <data name="%s" %s>%s<value>%s</value>%s</data>\n' % (n, a, sep, v, sep[:-2]) for n, a, v in rows)
    with open(path, 'w', encoding='utf-8') as f:
        f.write(resx.replace('</root>', new + '</root>'))
    print('%s: %d entries added' % (path, len(rows)))

if __name__ == '__main__':
    if sys.argv[1].endswith('.resx'):
        for p in sys.argv[1:]:
            layout(p)
    else:
        main(sys.argv[1], '--force' in sys.argv)
