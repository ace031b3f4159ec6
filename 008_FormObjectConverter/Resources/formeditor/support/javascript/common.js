// Form preview (XSLT_XFORMS2HTML): shows a group only while its toggle condition holds
// (data-relevant, an XPath over the answers qN), checks required answers, and moves the paragraphs
// of a view question between the available and the selected list. Texts come from the context
// script (resources/en.js or nl.js).

function answer(name) {
    var values = [], controls = document.getElementsByName(name);
    for (var i = 0; i < controls.length; i++) {
        var c = controls[i];
        if (c.type == 'checkbox' && controls.length == 1) return c.checked ? 'true' : 'false';
        if (c.type == 'checkbox' || c.type == 'radio') { if (c.checked) values.push(c.value); }
        else if (c.tagName == 'SELECT') { for (var j = 0; j < c.options.length; j++) if (c.options[j].selected || c.className == 'selected') values.push(c.options[j].value); }
        else values.push(c.value);
    }
    return values.join(' ');
}

function contains(haystack, needle) { return (' ' + haystack + ' ').indexOf(' ' + needle + ' ') >= 0; }

function relevant(expression) {
    var js = expression.replace(/\.\.\/(q\d+)/g, "answer('$1')").replace(/ = /g, ' == ')
        .replace(/ and /g, ' && ').replace(/ or /g, ' || ').replace(/not\(/g, '!(');
    try { return new Function('answer', 'contains', 'return ' + js + ';')(answer, contains); }
    catch (e) { return true; }
}

function update() {
    var groups = document.getElementsByTagName('fieldset');
    for (var i = 0; i < groups.length; i++) {
        var condition = groups[i].getAttribute('data-relevant');
        if (condition) groups[i].style.display = relevant(condition) ? '' : 'none';
    }
    var divs = document.getElementsByTagName('div');
    for (var k = 0; k < divs.length; k++) {
        if (/\brequired\b/.test(divs[k].className))
            divs[k].className = 'question required' + (answer(divs[k].id) == '' ? ' invalid' : '');
    }
}

function formInit() {
    document.form.onchange = update;
    document.form.onclick = update;
    update();
}

function otherList(list) {
    var lists = list.parentNode.parentNode.getElementsByTagName('select');
    return lists[0] == list ? lists[1] : lists[0];
}

function moveParagraph(list) {
    var i = list.selectedIndex;
    if (i < 0) return;
    otherList(list).appendChild(list.options[i]);
    update();
}

function paragraphKey(event, list) {
    var key = event.keyCode, i = list.selectedIndex;
    if (key == 13 || key == 32 || key == 37 || key == 39) { moveParagraph(list); return false; }
    if (list.className == 'selected' && i >= 0 && (key == 38 || key == 40)) {
        var j = key == 38 ? i - 1 : i + 2;
        if (j >= 0 && j <= list.options.length) list.insertBefore(list.options[i], list.options[j] || null);
        return false;
    }
    return true;
}

function paragraphTable(button) { return button.parentNode.parentNode.parentNode; }

function clearParagraphs(button) {
    var lists = paragraphTable(button).getElementsByTagName('select');
    while (lists[1].options.length > 0) lists[0].appendChild(lists[1].options[0]);
    update();
}

function previewParagraphs(button) {
    var table = paragraphTable(button), selected = table.getElementsByTagName('select')[1], text = [];
    for (var i = 0; i < selected.options.length; i++) text.push(selected.options[i].text);
    var preview = table.getElementsByTagName('div')[0];
    preview.innerHTML = '';
    preview.appendChild(document.createTextNode(text.length ? text.join(' / ') : formTexts.noParagraphs));
}
