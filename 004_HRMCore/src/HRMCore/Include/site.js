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
