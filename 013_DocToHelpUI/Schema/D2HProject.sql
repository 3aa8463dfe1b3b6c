-- The project database (.d2h): a new project file is created by running these statements on an empty database.
-- Every table but properties and map has an autonumber key [id] (extender: [pkid]). Yes/No columns are BIT.
-- Long text columns are LONGTEXT (Jet's MEMO), which keeps text as written under SQLite too (MEMO would have it read numbers).
-- A topic's title and a script's name are required (NOT NULL): the program gives a new row an empty text there, which its
-- getters read as text (an imported or connected team project adds its topics and scripts as new rows).

CREATE TABLE [files] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[type] SMALLINT DEFAULT 0,
	[dirty] BIT DEFAULT TRUE,
	[split] BIT DEFAULT FALSE,
	[order] INT DEFAULT -1,
	[hh_split] SMALLINT DEFAULT 2,
	[hh_textpopup] BIT DEFAULT FALSE,
	[singletopic] BIT DEFAULT FALSE,
	[style] INT DEFAULT -1,
	[title] TEXT(255),
	[topic] INT DEFAULT 0,
	[basename] TEXT(255),
	[level] INT DEFAULT 1,
	[editor] TEXT(255) DEFAULT '',
	[valid] BIT DEFAULT TRUE,
	[haspagerefs] BIT DEFAULT FALSE,
	[variable] BIT DEFAULT FALSE,
	[plugin] TEXT(255),
	[timestamp] INT
);

CREATE TABLE [topics] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[title] TEXT(255) NOT NULL,
	[file] INT REFERENCES [files] ([id]),
	[style] INT DEFAULT 0,
	[order] INT DEFAULT 0,
	[autojump] BIT DEFAULT TRUE,
	[autokeyword] BIT DEFAULT TRUE,
	[contentsonly] BIT DEFAULT FALSE,
	[parent] INT DEFAULT 0,
	[docstyle] INT DEFAULT 0,
	[asciiname] TEXT(255),
	[asciinameauto] BIT DEFAULT TRUE,
	[autoid] INT DEFAULT -1,
	[xmlid] TEXT(255),
	[xmlseparation] SMALLINT DEFAULT 0,
	[guid] TEXT(38),
	[url] TEXT(255),
	[urlauto] BIT DEFAULT TRUE,
	[imported] INT,
	[contentfile] TEXT(255),
	[timestamp] INT
);

CREATE TABLE [scripts] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255) NOT NULL,
	[script] LONGTEXT,
	[type] SMALLINT DEFAULT 0,
	[folder] TEXT(255),
	[private] BIT DEFAULT FALSE,
	[suppressdefault] BIT DEFAULT FALSE,
	[timestamp] INT
);

CREATE TABLE [windows] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[wh_caption] TEXT(255),
	[wh_left] SMALLINT,
	[wh_top] SMALLINT,
	[wh_width] SMALLINT,
	[wh_height] SMALLINT,
	[wh_colortopic] INT,
	[wh_colortitle] INT,
	[wh_buttons] INT,
	[wh_state] SMALLINT,
	[hh_caption] TEXT(255),
	[hh_left] SMALLINT,
	[hh_top] SMALLINT,
	[hh_width] SMALLINT,
	[hh_height] SMALLINT,
	[hh_buttons] INT,
	[hh_state] INT,
	[hh_tab] SMALLINT,
	[hh_style] INT,
	[hh_exstyle] INT,
	[timestamp] INT
);

-- The WinHelp converter reads topic types by column position (SELECT *): autobrowse 6, window 12, untitled 16, midtopic 18,
-- suppressemptytopics 28.
CREATE TABLE [styles] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[level] SMALLINT DEFAULT 0,
	[autokeyword] BIT DEFAULT FALSE,
	[autojump] BIT DEFAULT TRUE,
	[multilink] BIT DEFAULT TRUE,
	[autobrowse] BIT DEFAULT FALSE,
	[autobuttons] BIT DEFAULT FALSE,
	[autonext] BIT DEFAULT FALSE,
	[autoindex] BIT DEFAULT FALSE,
	[contentsonly] BIT DEFAULT FALSE,
	[script] INT DEFAULT 0,
	[window] INT DEFAULT 0,
	[pageref] BIT DEFAULT FALSE,
	[replacement] TEXT(255),
	[affectsappearance] BIT DEFAULT FALSE,
	[untitled] BIT DEFAULT FALSE,
	[private] BIT DEFAULT FALSE,
	[midtopic] BIT DEFAULT FALSE,
	[nonscrolling] BIT DEFAULT FALSE,
	[explicit] BIT DEFAULT FALSE,
	[popup] BIT DEFAULT FALSE,
	[automap] BIT DEFAULT FALSE,
	[hidden] BIT DEFAULT FALSE,
	[behavior] SMALLINT DEFAULT 0,
	[htmlname] TEXT(255),
	[condition] LONGTEXT,
	[builtin] INT,
	[suppressemptytopics] BIT DEFAULT FALSE,
	[wordbuiltin] INT,
	[displaylevel] INT DEFAULT 0,
	[preformatted] BIT DEFAULT FALSE,
	[timestamp] INT
);

-- The paragraph styles a new project starts with: the headings that begin topics, one per level (builtin: the level).
INSERT INTO [styles] ([name], [level], [builtin], [htmlname]) VALUES ('Heading 1', 1, 1, 'h1');
INSERT INTO [styles] ([name], [level], [builtin], [htmlname]) VALUES ('Heading 2', 2, 2, 'h2');
INSERT INTO [styles] ([name], [level], [builtin], [htmlname]) VALUES ('Heading 3', 3, 3, 'h3');
INSERT INTO [styles] ([name], [level], [builtin], [htmlname]) VALUES ('Heading 4', 4, 4, 'h4');
-- The glossary's terms: the topic type Glossary Term Definition (5), whose script marks a glossary term, and its
-- paragraph style Glossary Heading (6, the class the new glossary document gives its terms), each term a topic.
INSERT INTO [scripts] ([name]) VALUES ('D2HGlossaryTerm');
INSERT INTO [styles] ([name], [level], [builtin], [script]) VALUES ('Glossary Term Definition', 99, 15, 1);
INSERT INTO [styles] ([name], [level], [builtin], [htmlname]) VALUES ('Glossary Heading', 2, 48, 'p.GlossaryHeading');
-- The character styles of the markup the editor inserts for variables and conditional text, with their behaviour
-- (CharacterStyleBehavior: 16 variable, 8 conditional text), which the editor's preview and the build apply.
INSERT INTO [styles] ([name], [level], [builtin], [behavior], [htmlname]) VALUES ('C1H Variable', 0, 0, 16, '.C1HVariable');
INSERT INTO [styles] ([name], [level], [builtin], [behavior], [htmlname]) VALUES ('C1H Conditional', 0, 0, 8, '.C1HConditional');
-- The character styles of topic links (behaviour 3) in Word documents, which the XHTML converter turns into links.
INSERT INTO [styles] ([name], [level], [builtin], [behavior], [htmlname]) VALUES ('C1H Jump', 0, 35, 3, '.C1HJump');
INSERT INTO [styles] ([name], [level], [builtin], [behavior], [htmlname]) VALUES ('C1H Popup', 0, 36, 3, '.C1HPopup');
-- The character style of a drop-down inline text (builtin 54, behaviour 14 inline text), a block container (display
-- level 1) after its link's paragraph, which the editor is told of (XHTMLEditor.LoadStyles).
INSERT INTO [styles] ([name], [level], [builtin], [behavior], [htmlname], [displaylevel]) VALUES ('C1H Dropdown Text', 0, 54, 14, '.C1HDropdownText', 1);

CREATE TABLE [attributes] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[value] TEXT(255),
	[style] INT DEFAULT 0,
	[script] INT DEFAULT 0,
	[number] INT DEFAULT 0,
	[timestamp] INT
);

CREATE TABLE [groups] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[style] INT DEFAULT 0,
	[script] INT DEFAULT 0,
	[auto] BIT DEFAULT FALSE,
	[autorelation] BIT DEFAULT FALSE,
	[imported] INT,
	[timestamp] INT
);

CREATE TABLE [keywords] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[parent] INT DEFAULT 0,
	[style] INT DEFAULT 0,
	[script] INT DEFAULT 0,
	[auto] BIT DEFAULT FALSE,
	[autorelation] BIT DEFAULT FALSE,
	[imported] INT,
	[timestamp] INT
);

CREATE TABLE [assoc] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[topic] INT REFERENCES [topics] ([id]),
	[group] INT REFERENCES [groups] ([id]),
	[type] SMALLINT DEFAULT 0,
	[timestamp] INT
);

CREATE TABLE [index] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[topic] INT REFERENCES [topics] ([id]),
	[keyword] INT REFERENCES [keywords] ([id]),
	[type] SMALLINT DEFAULT 0,
	[timestamp] INT
);

CREATE TABLE [jumps] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[style] INT DEFAULT 0,
	[script] INT DEFAULT 0,
	[topic] INT REFERENCES [topics] ([id]),
	[auto] BIT DEFAULT FALSE,
	[importtype] SMALLINT,
	[imported] INT,
	[timestamp] INT
);

CREATE TABLE [map] (
	[value] INTEGER PRIMARY KEY AUTOINCREMENT,
	[topic] INT REFERENCES [topics] ([id]),
	[auto] BIT DEFAULT FALSE,
	[custom] BIT DEFAULT TRUE,
	[timestamp] INT
);

CREATE TABLE [related] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[topic] INT REFERENCES [topics] ([id]),
	[jump] INT REFERENCES [topics] ([id]),
	[timestamp] INT
);

CREATE TABLE [targets] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[type] SMALLINT DEFAULT 0,
	[dir] TEXT(255),
	[dirty] BIT DEFAULT TRUE,
	[timestamp] INT
);

CREATE TABLE [attrmap] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[topic] INT REFERENCES [topics] ([id]),
	[attribute] INT REFERENCES [attributes] ([id]),
	[target] INT REFERENCES [targets] ([id]),
	[timestamp] INT
);

CREATE TABLE [toc] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[topic] INT DEFAULT 0,
	[parent] INT DEFAULT 0,
	[previous] INT DEFAULT 0,
	[alias] TEXT(255),
	[book] BIT DEFAULT FALSE,
	[target] INT DEFAULT 0,
	[timestamp] INT
);

CREATE TABLE [extender] (
	[pkid] INTEGER PRIMARY KEY AUTOINCREMENT,
	[id] INT DEFAULT 0,
	[table] TEXT(64),
	[name] TEXT(255),
	[value] LONGTEXT,
	[number] INT,
	[target] INT DEFAULT 0,
	[auto] BIT DEFAULT FALSE,
	[timestamp] INT
);
INSERT INTO [extender] ([id], [table], [name], [number]) VALUES (6, 'styles', 'topictype', 5);

CREATE TABLE [properties] (
	[name] TEXT(255) NOT NULL PRIMARY KEY,
	[value] LONGTEXT,
	[id] INT DEFAULT 0
);

CREATE TABLE [variables] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[name] TEXT(255),
	[text] LONGTEXT,
	[condition] LONGTEXT,
	[timestamp] INT
);

CREATE TABLE [links] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[text] LONGTEXT,
	[goto] INT DEFAULT 0,
	[status] SMALLINT DEFAULT 0,
	[autolink] TEXT(255),
	[tag] TEXT(255),
	[originaltag] TEXT(255),
	[misc] INT DEFAULT 0,
	[anchor] TEXT(255),
	[byxmlid] BIT DEFAULT FALSE,
	[document] INT DEFAULT 0,
	[topic] INT DEFAULT 0,
	[style] INT DEFAULT 0,
	[window] INT DEFAULT 0
);

CREATE TABLE [linkrefs] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[link] INT DEFAULT 0,
	[target] INT DEFAULT 0,
	[private] BIT DEFAULT FALSE
);

CREATE TABLE [errors] (
	[id] INTEGER PRIMARY KEY AUTOINCREMENT,
	[type] SMALLINT DEFAULT 0,
	[message] LONGTEXT,
	[code] INT DEFAULT 0,
	[file] INT DEFAULT 0,
	[topic] INT DEFAULT 0,
	[target] INT DEFAULT 0
);
