// NetHelp pages: contents books, index and link menus, full-text search.
document.write('<style type="text/css">body.nav { font: 9pt Verdana, sans-serif; } .toc-book { margin-left: 16px; } ' +
	'.index { margin-left: 12px; } .index p { margin: 2px 0; } .d2hmenu { position: absolute; background: #ffffe8; border: 1px solid #888; padding: 4px; }</style>');

// contents: a book shows or hides its pages
function d2hToggleBook(el) {
	var book = el.parentNode.getElementsByTagName("div")[0];
	if (book) book.style.display = book.style.display == "none" ? "" : "none";
}

// menus of the topics an index entry or a keyword/group link leads to: d2hStoreMenuItems(id, [[url, window, title], ...])
var _d2hMenus = {};
function d2hStoreMenuItems(id, items) { _d2hMenus[id] = items; }
function d2hLoadMenuItems(id, src) {
	if (!_d2hMenus[id]) document.write('<script type="text/javascript" src="' + src + '"><\/script>');
}
function d2hPopupMenu(evt, id) {
	var old = document.getElementById("d2hmenu");
	if (old) old.parentNode.removeChild(old);
	var items = _d2hMenus[id], src = evt.target || evt.srcElement;
	var menu = document.createElement("div");
	menu.id = "d2hmenu"; menu.className = "d2hmenu";
	for (var i = 0; items && i < items.length; i++)
		menu.innerHTML += '<a href="' + items[i][0] + '" target="' + items[i][1] + '">' + items[i][2] + '</a><br>';
	src.parentNode.appendChild(menu);
	return false;
}
function d2hItemSelect(evt) { }
function d2hItemOver(evt) { }
function d2hItemOut(evt) { }
function d2hLinkClick(evt) { return true; }

// index lookup: the first entry starting with the text
function d2hIndexLookup(text) {
	var list = parent.frames["IndexList"], links = list.document.getElementsByTagName("a");
	for (var i = 0; i < links.length; i++)
		if (links[i].innerHTML.toLowerCase().indexOf(text.toLowerCase()) == 0) { links[i].scrollIntoView(); return; }
}

// full-text search over g_sTopics / g_sWords: the topics holding every word
function d2hSearch(text, results) {
	var words = text.toLowerCase().split(/[^0-9a-z\u00c0-\uffff]+/), found = null;
	for (var i = 0; i < words.length; i++) {
		if (!words[i]) continue;
		var hits = {}, list = g_sWords[words[i]] || [];
		for (var j = 0; j < list.length; j++) if (!found || found[list[j][0]]) hits[list[j][0]] = true;
		found = hits;
	}
	var html = "";
	for (var t in found) html += '<p><a href="' + g_sTopics[t][0] + '" target="Document">' + g_sTopics[t][1] + '</a></p>';
	results.innerHTML = html || "No topics found.";
}
