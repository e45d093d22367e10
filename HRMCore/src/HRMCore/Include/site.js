// The site's client functions that the pages' links, buttons and startup scripts call.

// Opens url in a new window and returns it.
function OpenWindow(url, name, width, height) {
    return window.open(url, name || '_blank', 'width=' + (width || 800) + ',height=' + (height || 600) + ',resizable=yes,scrollbars=yes');
}

// Opens a popup page (pickers, details); the popup hands its pick back through ReturnDataToOpener.
function ShowDialog(url) {
    return OpenWindow(url, '_blank', 900, 600);
}

// Called by a popup with its picked values. With the opener's two field ids last
// (id, name, nameClientID, idClientID) it fills those fields; otherwise the opener's
// ReceiveData(...) gets the values. Then the popup closes.
function ReturnDataToOpener() {
    var a = arguments, o = window.opener, d;
    if (o && !o.closed) {
        d = o.document;
        if (a.length == 4 && d.getElementById(a[2]) && d.getElementById(a[3])) {
            d.getElementById(a[2]).value = a[1];
            d.getElementById(a[3]).value = a[0];
        } else if (typeof o.ReceiveData == 'function') {
            o.ReceiveData.apply(o, a);
        }
    }
    window.close();
}

// Empties a picked person (name and id fields).
function DeleteReportTo(nameClientID, idClientID) {
    document.getElementById(nameClientID).value = '';
    document.getElementById(idClientID).value = '';
}

// The reporting-line flow beside the assign page (HR or assessment).
function OpenWindowViewFlow() {
    OpenWindow(/\/Ass/i.test(location.pathname) ? 'AssEmpReportToFlow.aspx' : 'MHR_EmpReportToFlow.aspx');
    return false;
}

// The work areas of one employee (from the employee management list).
function OpenWindowAssign(empID) {
    OpenWindow('EmpAssignArea.aspx?Value=' + encodeURIComponent(empID));
    return false;
}

// Assessment (MASS): the checklist of a skill (EmpSkillProfile, EmpSkillProfile_Online).
// OpenWindowChecklist(gap, skill, editable, currentBoxId, current, employee[, employee], assID)
function OpenWindowChecklist(gap, skill, status, id, current, emp) {
    var assID = arguments[arguments.length - 1];
    OpenWindow('EmpCheckList.aspx?EmpID=' + encodeURIComponent(emp) + '&SkillID=' + encodeURIComponent(skill) +
        '&svalue=' + encodeURIComponent(current) + '&Status=' + status + '&AssID=' + encodeURIComponent(assID) +
        '&sreturn=' + encodeURIComponent(id), 'CheckList');
    return false;
}

// The checklist hands the level it computed to the opener's box and closes.
function ReturnvalueToOpener(id, value) {
    if (window.opener && !window.opener.closed) {
        var box = window.opener.document.getElementById(id);
        if (box) box.value = value;
    }
    window.close();
}
/* Master lists (SELNERIO): the links of the skill tree (Skill.aspx, Skill2.aspx) and the list pages' form checks. */
// Opens the skill popup; when it closes, the tree page reloads itself through its hidden btnBindata.
function openSkillPopup(url) {
    var w = window.open(url, 'SkillAddEdit', 'width=520,height=360,resizable=yes,scrollbars=yes');
    var t = setInterval(function () {
        if (!w || w.closed) {
            clearInterval(t);
            var b = document.querySelector('[id$=btnBindata]');
            if (b) b.click(); else location.reload();
        }
    }, 500);
    return false;
}
function addChild(level, id) { return openSkillPopup('SkillAddEdit.aspx?ParentID=' + id + '&Level=' + (level + 1)); }
function editChild(level, id) { return openSkillPopup('SkillAddEdit.aspx?SkillID=' + id + '&Level=' + level); }
// Deletes the skill (and the skills under it) through the page's AjaxPro method Default.DeleteSkill.
function delChild(level, id) {
    if (!confirm('Delete this skill and the skills under it?')) return false;
    var r = Default.DeleteSkill(id);
    if (r.error || r.value) { alert(r.error || r.value); return false; }
    var b = document.querySelector('[id$=btnDeleteSkill]') || document.querySelector('[id$=btnBindata]');
    if (b) b.click(); else location.reload();
    return false;
}
function Assign(level, id) { location.href = 'SkillAssign.aspx?SkillID=' + id; return false; }
function CheckList(level, id) { location.href = 'ChecklistTemplate.aspx?SkillID=' + id; return false; }
// The list pages' Save and Search buttons ask these first; the pages check their fields on the server.
function validform() { return true; }
function validSearch() { return true; }

/* Employee management (MHR): the HR import page's file check and template link. */
// True when the file box holds a file name; else says so.
function CheckFileName(fileClientID) {
    var f = document.getElementById(fileClientID);
    if (f && f.value) return true;
    alert('Please choose the Excel file (.xls).');
    return false;
}
// Opens the import's Excel template (relative to the page).
function ViewTemplate(url) {
    OpenWindow(url);
    return false;
}
