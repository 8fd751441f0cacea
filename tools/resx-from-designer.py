#!/usr/bin/env python3
"""Writes the .resx that a Properties/*.Designer.cs asks for (see README, "Resources").

Strings take the value that the Designer's "Looks up a localized string similar to" comment (or the
German "Sucht eine lokalisierte Zeichenfolge, die ... ähnelt") gives,
else a text made from the key; images, icons and other binaries point at the blank placeholders in
placeholders/. Prints the EmbeddedResource line (with the manifest name the ResourceManager asks
for) to put into the part's project. An existing .resx is left alone unless --force is given.
usage: tools/resx-from-designer.py path/to/X.Designer.cs [--force]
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

if __name__ == '__main__':
    main(sys.argv[1], '--force' in sys.argv)
