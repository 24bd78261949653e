// Published beside show.htm. AC_FL_RunContent writes the Flash player's <object> and <embed> tags
// from name/value pairs; DetectFlashVer tells whether the browser's Flash plug-in is at least the
// given version.

function AC_FL_RunContent() {
	var objectAttrs = '', params = '', embedAttrs = '';
	for (var i = 0; i + 1 < arguments.length; i += 2) {
		var name = arguments[i], value = arguments[i + 1];
		var pair = ' ' + name + '="' + value + '"';
		if (name == 'codebase' || name == 'width' || name == 'height' || name == 'align' || name == 'id')
			objectAttrs += pair;
		else if (name != 'src' && name != 'pluginspage')
			params += '<param name="' + name + '" value="' + value + '" />';
		if (name != 'codebase' && name != 'movie')
			embedAttrs += pair;
	}
	document.write('<object classid="clsid:d27cdb6e-ae6d-11cf-96b8-444553540000"' + objectAttrs + '>' + params +
		'<embed type="application/x-shockwave-flash"' + embedAttrs + ' /></object>');
}

// The plug-in's version as [major, minor, revision], or null without a plug-in. Plug-in browsers
// describe it as "Shockwave Flash 9.0 r125", the ActiveX player as "WIN 9,0,125,0".
function GetFlashVersion() {
	var text = null;
	if (navigator.plugins && navigator.plugins['Shockwave Flash'])
		text = navigator.plugins['Shockwave Flash'].description;
	else
		try { text = new ActiveXObject('ShockwaveFlash.ShockwaveFlash').GetVariable('$version'); } catch (e) { }
	var v = text && /(\d+)[.,](\d+)(?:\s*[rd]|,)(\d+)/.exec(text);
	return v ? [parseInt(v[1], 10), parseInt(v[2], 10), parseInt(v[3], 10)] : null;
}

function DetectFlashVer(major, minor, revision) {
	var v = GetFlashVersion();
	if (!v) return false;
	if (v[0] != major) return v[0] > major;
	if (v[1] != minor) return v[1] > minor;
	return v[2] >= revision;
}
