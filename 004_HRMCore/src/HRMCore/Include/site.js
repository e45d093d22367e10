// Assessment (MASS): the checklist of a skill (EmpSkillProfile, EmpSkillProfile_Online) and the report-to flow.
// OpenWindowChecklist(gap, skill, editable, currentBoxId, current, employee[, employee], assID)
function OpenWindowChecklist(gap, skill, status, id, current, emp) {
    var assID = arguments[arguments.length - 1];
    window.open('EmpCheckList.aspx?EmpID=' + encodeURIComponent(emp) + '&SkillID=' + encodeURIComponent(skill) +
        '&svalue=' + encodeURIComponent(current) + '&Status=' + status + '&AssID=' + encodeURIComponent(assID) +
        '&sreturn=' + encodeURIComponent(id), 'CheckList', 'width=800,height=600,scrollbars=yes,resizable=yes');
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
function OpenWindowViewFlow() {
    window.open('AssEmpReportToFlow.aspx', 'ViewFlow', 'width=900,height=600,scrollbars=yes,resizable=yes');
    return false;
}
