#!/usr/bin/env python3
"""Writes the EF model metadata (Mars.Repository.EF/EF30BookEntities.csdl, .ssdl, .msl) and the tables part of
EF30BookEntities.sql from the model classes (Mars.Model/src) and the repositories (Mars.Repository.EF/src).
Entity sets are the entities of JOBS, named as the types (as the repositories' GetEntitySetName() name them); of each,
the properties and navigation properties that some code or procedure names are mapped, keys and foreign keys always.
Function imports are the ExecuteFunction calls with their ObjectParameters. The stored procedures part of the .sql
file, after the line PROCS, is kept as it is. Run after a model class, or the code that uses it, changes:
python3 scripts/genmeta.py"""
import os, re, glob

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
MODEL, REPO = os.path.join(ROOT, "Mars.Model/src"), os.path.join(ROOT, "Mars.Repository.EF/src")
NS, STORE = "EF30BookModel", "EF30BookModel.Store"
PROCS = "-- Stored procedures"
# navigation pairs the names alone do not settle: (type, reference) -> collection on the other side, or None
PAIRS = {("IOHeader", "IOHeaderParent"): "IOHeaderRecursive"}
# the entity sets that the jobs reach; navigation properties to other types stay unmapped
JOBS = set("""Address Adver AdverType Bank Banner Basket Bon BonNumber Bon_Item Campaign CampaignDetail Category City Comment
Contact ContactTypeTbl DeliverySchedule Device DistanceType Edition EmailBank EmailBankType Favorite FirstSubject GiftText IODetail
IOHeader Item ItemType Item_Like Item_MailToFriend Item_Medal Item_SocialState LetMeKnow LetMeKnowType Medal Member News NewsType
NoBook OrderItem_Detail OrderItem_Header PaymentType PeriodicDiscount PeriodicDiscount_Items Province QuoteOfBook ReadStatus
Refferal Region SecSubject Section SectionDetail SendPrice SendWeightType SendingType SocialType Statistic StoreQuantity Writer
Maker Translator Language""".split())
# scalar types: C# -> (CSDL type and facets, SSDL type and facets, MariaDB type)
SCALARS = {
    "int": ('Type="Int32"', 'Type="int"', "INT"), "Int32": ('Type="Int32"', 'Type="int"', "INT"),
    "long": ('Type="Int64"', 'Type="bigint"', "BIGINT"), "Int64": ('Type="Int64"', 'Type="bigint"', "BIGINT"),
    "short": ('Type="Int16"', 'Type="smallint"', "SMALLINT"), "Int16": ('Type="Int16"', 'Type="smallint"', "SMALLINT"),
    "byte": ('Type="Byte"', 'Type="tinyint"', "TINYINT UNSIGNED"), "Byte": ('Type="Byte"', 'Type="tinyint"', "TINYINT UNSIGNED"),
    "bool": ('Type="Boolean"', 'Type="bit"', "TINYINT(1)"), "Boolean": ('Type="Boolean"', 'Type="bit"', "TINYINT(1)"),
    "decimal": ('Type="Decimal" Precision="18" Scale="2"', 'Type="decimal" Precision="18" Scale="2"', "DECIMAL(18,2)"),
    "double": ('Type="Double"', 'Type="float"', "DOUBLE"), "Double": ('Type="Double"', 'Type="float"', "DOUBLE"),
    "float": ('Type="Single"', 'Type="real"', "FLOAT"),
    "string": ('Type="String" MaxLength="Max"', 'Type="nvarchar(max)"', "TEXT"), "String": ('Type="String" MaxLength="Max"', 'Type="nvarchar(max)"', "TEXT"),
    "DateTime": ('Type="DateTime"', 'Type="datetime"', "DATETIME"),
    "Guid": ('Type="Guid"', 'Type="uniqueidentifier"', "CHAR(36)"),
    "byte[]": ('Type="Binary" MaxLength="Max"', 'Type="varbinary(max)"', "LONGBLOB"),
    "TimeSpan": ('Type="Time"', 'Type="time"', "TIME"),
}
KEYTYPE = {"int": "INT", "Int32": "INT", "Int16": "SMALLINT", "long": "BIGINT", "Int64": "BIGINT", "short": "SMALLINT", "byte": "TINYINT UNSIGNED", "Guid": "CHAR(36)"}
PARAMTYPE = {"int": ("Int32", "int", "INT"), "bool": ("Boolean", "bit", "TINYINT(1)"), "Boolean": ("Boolean", "bit", "TINYINT(1)"),
             "string": ("String", "nvarchar", "VARCHAR(4000)"), "long": ("Int64", "bigint", "BIGINT"),
             "decimal": ("Decimal", "decimal", "DECIMAL(18,2)"), "DateTime": ("DateTime", "datetime", "DATETIME"), "byte": ("Byte", "tinyint", "TINYINT UNSIGNED")}
PROP = re.compile(r"public\s+(virtual\s+)?([\w\.]+(?:<[\w\.]+>)?(?:\[\])?\??)\s+(\w+)\s*\{\s*(?:get;\s*(?:(?:private|protected|internal)\s+)?set;|set;\s*get;)\s*\}")


def read(path):
    with open(path, encoding="utf-8-sig") as f:
        return f.read()


def classes():
    out = {}
    for path in glob.glob(os.path.join(MODEL, "**/*.cs"), recursive=True):
        text = re.sub(r"//.*", "", read(path))
        for m in re.finditer(r"public\s+(?:partial\s+)?class\s+(\w+)[^{]*\{", text):
            depth, i = 1, m.end()
            while depth:
                depth += {"{": 1, "}": -1}.get(text[i], 0)
                i += 1
            body = text[m.end():i - 1]
            body = re.sub(r"public\s+(?:partial\s+)?class\s+\w+[^{]*\{.*", "", body, flags=re.S)
            props = []
            for p in PROP.finditer(body):
                virt, typ, name = bool(p.group(1)), p.group(2), p.group(3)
                props.append((name, typ, virt))
            out[m.group(1)] = props
    return out


CLS = classes()
# members that no code names (beside their own declaration) stay unmapped, keys and foreign keys aside
CODE = "\n".join(PROP.sub("", read(f)) for d in ("Mars*", "stubs") for f in glob.glob(os.path.join(ROOT, d, "**/*.cs"), recursive=True))
USED = set(re.findall(r"\.(\w+)|(\w+)\s*=[^=>]|\"(\w+)[\".]", CODE))
USED = {w for t in USED for w in t if w}
USED |= {x for w in re.findall(r"\.(\w+)", read(os.path.join(ROOT, "Mars.Repository.EF/EF30BookEntities.sql")).partition(PROCS)[2]) for x in (w, w[:-3])}   # and the procedures' (X_Id: navigation X)


def scalar(typ):
    base = typ.rstrip("?").replace("System.", "")
    return SCALARS.get(base) and (base, typ.endswith("?") or base in ("string", "String", "byte[]"))


def coll(typ):
    m = re.match(r"(?:IList|ICollection|List|IEnumerable)<(\w+)>$", typ)
    return m and m.group(1)


KEYS = {}


def key_of(cls):
    names = [p[0] for p in CLS[cls] if scalar(p[1])]
    if KEYS.get(cls) in names:
        return KEYS[cls]
    for k in (cls + "_Id", cls + "_ID", "Id", cls + "Id", "RowId"):
        if k in names:
            return k
    k = next((n for n in names if n.lower().endswith("_id")), None)
    if not k:
        raise SystemExit("no key for " + cls)
    return k


# ---- the keys the repositories' FindBy compare, and the function imports
functions = []
for path in sorted(glob.glob(os.path.join(REPO, "*.cs"))):
    text = read(path)
    m = re.search(r"class\s+\w+\s*:\s*Repository<(\w+),", text)
    if m:
        k = re.search(r"FindBy\(\w+ \w+\)\s*\{\s*return[^;]*?\(\s*(\w+)\s*=>\s*\1\.(\w+)\s*==", text)
        if k:
            KEYS[m.group(1)] = k.group(2)
    for f in re.finditer(r"ExecuteFunction(?:<(\w+)>)?\s*\(\s*\"(\w+)\"", text):
        start = text.rfind("public ", 0, f.start())
        sig = re.match(r"public\s+[\w<>, ]+\s+\w+\s*\(([^)]*)\)", text[start:], re.S)
        argtypes = {}
        for a in sig.group(1).split(","):
            a = a.replace("out ", "").split()
            if len(a) == 2:
                argtypes[a[1]] = a[0]
        params = []
        for p in re.finditer(r"new\s+ObjectParameter\(\s*\"(\w+)\"\s*,\s*([^)]*\)?)\s*\)", text[start:f.start()]):
            name, expr = p.group(1), p.group(2).strip()
            t = re.match(r"typeof\s*\((\w+)\)", expr)
            if t:
                params.append((name, {"Int32": "int", "String": "string"}.get(t.group(1), t.group(1)), "InOut"))
                continue
            ident = re.match(r"(\w+)", expr).group(1)
            typ = "string" if expr.endswith(".ToString()") else argtypes.get(ident, "int").rstrip("?")
            params.append((name, typ, "In"))
        if f.group(2) not in [x[0] for x in functions]:
            functions.append((f.group(2), f.group(1), params))

entities = {c for c in JOBS if c in CLS}
complex_types = sorted({f[1] for f in functions if f[1]})

# ---- associations
cols = {e: [] for e in entities}        # table -> [(column, mariadb type, nullable, is key)]
for e in entities:
    k = key_of(e)
    navs = {n for n, t, v in CLS[e] if t in entities and n in USED}
    for name, typ, virt in CLS[e]:
        s = scalar(typ)
        if s and (name in USED or name == k or name[:-3] in navs or name[:-3] in {t for n, t, v in CLS[e] if n in navs}):
            cols[e].append((name, s[0], s[1] and name != k, name == k))
assocs = []   # dict: name, principal, dependent, pnav, dnav, fkprop (C-side scalar or None), column, mult
used, one = set(), {}
for e in sorted(entities):   # one-to-one: the key is the foreign key, the other side holds a reference back
    for nav, target in [(n, t) for n, t, v in CLS[e] if v and t in entities]:
        back = [n for n, t, v in CLS[target] if v and t == e and n in USED]
        if target != e and key_of(e) in (nav + "_Id", target + "_Id") and len(back) == 1:
            one[(e, nav)] = back[0]
            used.add((target, back[0]))
for e in sorted(entities):
    refs = [(n, t) for n, t, v in CLS[e] if t in entities and (e, n) not in used and n in USED]
    for nav, target in refs:
        inverse = PAIRS.get((e, nav), one.get((e, nav), "?"))
        if inverse == "?":
            cands = [n for n, t, v in CLS[target] if coll(t) == e and (target, n) not in used and n in USED]
            inverse = cands[0] if len(cands) == 1 and len([r for r in refs if r[1] == target]) == 1 else None
        if inverse:
            used.add((target, inverse))
        names = [c[0] for c in cols[e]]
        fk = next((c for c in (nav + "_Id", target + "_Id") if c in names and (target != e or c != key_of(e))), None)
        column = fk or nav + "_Id"
        nullable = True if not fk else next(c[2] for c in cols[e] if c[0] == fk) and fk != key_of(e)
        if not fk:
            cols[e].append((column, target, True, False))
        assocs.append(dict(name="FK_%s_%s" % (e, nav), principal=target, dependent=e, pnav=inverse, dnav=nav, fk=fk,
                           column=column, mult="0..1" if nullable else "1", dmult="0..1" if fk == key_of(e) else "*"))
many = []
for e in sorted(entities):
    for nav, typ, v in CLS[e]:
        target = coll(typ)
        if not target or target not in entities or (e, nav) in used or nav not in USED:
            continue
        back = [n for n, t, vv in CLS[target] if coll(t) == e and (target, n) not in used and (target != e or n != nav) and n in USED]
        if back:
            used.update({(e, nav), (target, back[0])})
            many.append((e, nav, target, back[0]))
            continue
        used.add((e, nav))
        names = [c[0] for c in cols[target]]
        fk = e + "_Id" if e + "_Id" in names and e + "_Id" != key_of(target) else None
        column = fk or ("%s_%s_Id" % (e, nav) if e + "_Id" in names else e + "_Id")
        nullable = True if not fk else next(c[2] for c in cols[target] if c[0] == fk)
        if not fk:
            cols[target].append((column, e, True, False))
        assocs.append(dict(name="FK_%s_%s" % (e, nav), principal=e, dependent=target, pnav=nav, dnav=None, fk=fk,
                           column=column, mult="0..1" if nullable else "1", dmult="*"))


def ktype(e):
    return dict((p[0], p[1]) for p in CLS[e])[key_of(e)].rstrip("?")


def coltype(c):
    return SCALARS[c[1]][2] if c[1] in SCALARS else KEYTYPE[ktype(c[1])]


def ssdltype(c):
    return SCALARS[c[1]][1] if c[1] in SCALARS else SCALARS[ktype(c[1])][1]


# ---- CSDL
L = ['<?xml version="1.0" encoding="utf-8"?>',
     '<Schema Namespace="%s" Alias="Self" xmlns:annotation="http://schemas.microsoft.com/ado/2009/02/edm/annotation" xmlns="http://schemas.microsoft.com/ado/2008/09/edm">' % NS,
     '<EntityContainer Name="EF30BookEntities" annotation:LazyLoadingEnabled="true">']
L += ['<EntitySet Name="%s" EntityType="Self.%s" />' % (e, e) for e in sorted(entities)]
L += ['<AssociationSet Name="{0}" Association="Self.{0}"><End Role="P" EntitySet="{1}" /><End Role="D" EntitySet="{2}" /></AssociationSet>'.format(a["name"], a["principal"], a["dependent"]) for a in assocs]
L += ['<AssociationSet Name="{0}_{1}" Association="Self.{0}_{1}"><End Role="A" EntitySet="{0}" /><End Role="B" EntitySet="{2}" /></AssociationSet>'.format(*m) for m in many]
for name, ret, params in functions:
    L.append('<FunctionImport Name="%s"%s>' % (name, ' ReturnType="Collection(Self.%s)"' % ret if ret else ""))
    L += ['<Parameter Name="%s" Mode="%s" Type="%s" />' % (p, mode, PARAMTYPE[t][0]) for p, t, mode in params]
    L.append('</FunctionImport>')
L.append('</EntityContainer>')


def csdl_props(c, keyname=None):
    out = []
    mapped = {col[0] for col in cols[c]} if c in cols else USED
    for name, typ, virt in CLS[c]:
        s = scalar(typ)
        if s and name in mapped:
            nul = '' if s[1] and name != keyname else ' Nullable="false"'
            ident = ' annotation:StoreGeneratedPattern="Identity"' if name == keyname and s[0] != "Guid" else ""
            out.append('<Property Name="%s" %s%s%s />' % (name, SCALARS[s[0]][0], nul, ident))
    return out


SHARED = {a["dependent"] for a in assocs if a["dmult"] == "0..1"}
for e in sorted(entities):
    L.append('<EntityType Name="%s"><Key><PropertyRef Name="%s" /></Key>' % (e, key_of(e)))
    L += [p.replace(' annotation:StoreGeneratedPattern="Identity"', '') if e in SHARED else p for p in csdl_props(e, key_of(e))]
    for a in assocs:
        if a["dependent"] == e and a["dnav"]:
            L.append('<NavigationProperty Name="%s" Relationship="Self.%s" FromRole="D" ToRole="P" />' % (a["dnav"], a["name"]))
        if a["principal"] == e and a["pnav"]:
            L.append('<NavigationProperty Name="%s" Relationship="Self.%s" FromRole="P" ToRole="D" />' % (a["pnav"], a["name"]))
    for m in many:
        if m[0] == e:
            L.append('<NavigationProperty Name="%s" Relationship="Self.%s_%s" FromRole="A" ToRole="B" />' % (m[1], m[0], m[1]))
        if m[2] == e:
            L.append('<NavigationProperty Name="%s" Relationship="Self.%s_%s" FromRole="B" ToRole="A" />' % (m[3], m[0], m[1]))
    L.append('</EntityType>')
for c in complex_types:
    L.append('<ComplexType Name="%s">' % c)
    L += [p.replace(' Nullable="false"', '') if 'Type="String"' in p else p for p in csdl_props(c)]
    L.append('</ComplexType>')
for a in assocs:
    rc = '<ReferentialConstraint><Principal Role="P"><PropertyRef Name="%s" /></Principal><Dependent Role="D"><PropertyRef Name="%s" /></Dependent></ReferentialConstraint>' % (key_of(a["principal"]), a["fk"]) if a["fk"] else ""
    L.append('<Association Name="%s"><End Role="P" Type="Self.%s" Multiplicity="%s" /><End Role="D" Type="Self.%s" Multiplicity="%s" />%s</Association>' % (a["name"], a["principal"], a["mult"], a["dependent"], a["dmult"], rc))
for m in many:
    L.append('<Association Name="{0}_{1}"><End Role="A" Type="Self.{0}" Multiplicity="*" /><End Role="B" Type="Self.{2}" Multiplicity="*" /></Association>'.format(*m))
L.append('</Schema>')
csdl = L

# ---- SSDL
links = [("%s_%s" % (m[0], m[1]), m[0], m[2]) for m in many]


def linkcols(l):
    a, b = "%s_%s" % (l[1], key_of(l[1])), "%s_%s" % (l[2], key_of(l[2]))
    return (a, b) if a != b else (a, b + "2")


L = ['<?xml version="1.0" encoding="utf-8"?>',
     '<Schema Namespace="%s" Alias="Self" Provider="MariaEf" ProviderManifestToken="2008" xmlns="http://schemas.microsoft.com/ado/2009/02/edm/ssdl">' % STORE,
     '<EntityContainer Name="EF30BookModelStoreContainer">']
L += ['<EntitySet Name="%s" EntityType="Self.%s" Schema="dbo" />' % (e, e) for e in sorted(entities)]
L += ['<EntitySet Name="%s" EntityType="Self.%s" Schema="dbo" />' % (l[0], l[0]) for l in links]
# no store associations: EF orders the commands from the conceptual ones, MariaDB keeps the foreign keys
L.append('</EntityContainer>')
for e in sorted(entities):
    L.append('<EntityType Name="%s"><Key><PropertyRef Name="%s" /></Key>' % (e, key_of(e)))
    for c in cols[e]:
        ident = ' StoreGeneratedPattern="Identity"' if c[3] and c[1] != "Guid" and e not in SHARED else ""
        L.append('<Property Name="%s" %s%s%s />' % (c[0], (SCALARS[c[1]][1] if c[1] in SCALARS else SCALARS[ktype(c[1])][1]), "" if c[2] else ' Nullable="false"', ident))
    L.append('</EntityType>')
for l in links:
    a, b = linkcols(l)
    L.append('<EntityType Name="%s"><Key><PropertyRef Name="%s" /><PropertyRef Name="%s" /></Key><Property Name="%s" Type="%s" Nullable="false" /><Property Name="%s" Type="%s" Nullable="false" /></EntityType>' % (
        l[0], a, b, a, SCALARS[ktype(l[1])][1][6:-1], b, SCALARS[ktype(l[2])][1][6:-1]))
for name, ret, params in functions:
    L.append('<Function Name="%s" IsComposable="false" Schema="dbo">' % name)
    L += ['<Parameter Name="%s" Type="%s" Mode="%s" />' % (p, PARAMTYPE[t][1], mode) for p, t, mode in params]
    L.append('</Function>')
L.append('<Function Name="concat" BuiltIn="true" IsComposable="true" ReturnType="nvarchar(max)"><Parameter Name="a" Type="nvarchar(max)" Mode="In" /><Parameter Name="b" Type="nvarchar(max)" Mode="In" /></Function>')
L.append('</Schema>')
ssdl = L

# ---- MSL
L = ['<?xml version="1.0" encoding="utf-8"?>',
     '<Mapping Space="C-S" xmlns="http://schemas.microsoft.com/ado/2008/09/mapping/cs">',
     '<EntityContainerMapping StorageEntityContainer="EF30BookModelStoreContainer" CdmEntityContainer="EF30BookEntities">']
for e in sorted(entities):
    L.append('<EntitySetMapping Name="%s"><EntityTypeMapping TypeName="%s.%s"><MappingFragment StoreEntitySet="%s">' % (e, NS, e, e))
    L += ['<ScalarProperty Name="%s" ColumnName="%s" />' % (n, n) for n, t, v in CLS[e] if scalar(t) and n in {c[0] for c in cols[e]}]
    L.append('</MappingFragment></EntityTypeMapping></EntitySetMapping>')
for a in assocs:
    if not a["fk"]:
        pk, dk = key_of(a["principal"]), key_of(a["dependent"])
        L.append('<AssociationSetMapping Name="{0}" TypeName="{1}.{0}" StoreEntitySet="{2}"><EndProperty Name="P"><ScalarProperty Name="{3}" ColumnName="{4}" /></EndProperty><EndProperty Name="D"><ScalarProperty Name="{5}" ColumnName="{5}" /></EndProperty><Condition ColumnName="{4}" IsNull="false" /></AssociationSetMapping>'.format(
            a["name"], NS, a["dependent"], pk, a["column"], dk))
for l in links:
    a, b = linkcols(l)
    L.append('<AssociationSetMapping Name="{0}" TypeName="{1}.{0}" StoreEntitySet="{0}"><EndProperty Name="A"><ScalarProperty Name="{2}" ColumnName="{3}" /></EndProperty><EndProperty Name="B"><ScalarProperty Name="{4}" ColumnName="{5}" /></EndProperty></AssociationSetMapping>'.format(
        l[0], NS, key_of(l[1]), a, key_of(l[2]), b))
for name, ret, params in functions:
    L.append('<FunctionImportMapping FunctionImportName="%s" FunctionName="%s.%s" />' % (name, STORE, name))
L += ['</EntityContainerMapping>', '</Mapping>']
msl = L

# ---- MariaDB tables
S = ["-- MariaDB schema of EF30BookEntities: the tables (written by scripts/genmeta.py) and the stored procedures.",
     "SET FOREIGN_KEY_CHECKS=0;"]
for e in sorted(entities) + [l[0] for l in links]:
    S.append("DROP TABLE IF EXISTS `%s`;" % e)
for e in sorted(entities):
    defs = []
    for c in cols[e]:
        auto = " AUTO_INCREMENT PRIMARY KEY" if c[3] and c[1] != "Guid" and e not in SHARED else (" PRIMARY KEY" if c[3] else "")
        defs.append("`%s` %s%s%s" % (c[0], coltype(c), "" if c[2] else " NOT NULL", auto))
    S.append("CREATE TABLE `%s` (%s);" % (e, ", ".join(defs)))
for l in links:
    a, b = linkcols(l)
    S.append("CREATE TABLE `%s` (`%s` %s NOT NULL, `%s` %s NOT NULL, PRIMARY KEY (`%s`, `%s`));" % (l[0], a, KEYTYPE[ktype(l[1])], b, KEYTYPE[ktype(l[2])], a, b))
for a in assocs:
    S.append("ALTER TABLE `%s` ADD CONSTRAINT `%s` FOREIGN KEY (`%s`) REFERENCES `%s` (`%s`);" % (a["dependent"], a["name"], a["column"], a["principal"], key_of(a["principal"])))
for l in links:
    for x, c in zip((l[1], l[2]), linkcols(l)):
        S.append("ALTER TABLE `%s` ADD CONSTRAINT `%s_%s` FOREIGN KEY (`%s`) REFERENCES `%s` (`%s`);" % (l[0], l[0], x, c, x, key_of(x)))
S.append("SET FOREIGN_KEY_CHECKS=1;")

base = os.path.join(ROOT, "Mars.Repository.EF", "EF30BookEntities")
for ext, lines in (("csdl", csdl), ("ssdl", ssdl), ("msl", msl)):
    with open(base + "." + ext, "w", encoding="utf-8") as f:
        f.write("\n".join(lines) + "\n")
procs = ""
if os.path.exists(base + ".sql"):
    old = read(base + ".sql")
    procs = old[old.index(PROCS):] if PROCS in old else ""
with open(base + ".sql", "w", encoding="utf-8") as f:
    f.write("\n".join(S) + "\n" + (procs or PROCS + "\n"))
print("%d entity sets, %d associations, %d many-to-many, %d function imports, %d complex types" % (
    len(entities), len(assocs), len(many), len(functions), len(complex_types)))
