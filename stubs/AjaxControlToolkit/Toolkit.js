// Browser side of the AJAX control toolkit stand-in (see Extenders.cs). Each function is called
// again for the new elements after a partial postback re-renders them.
var act = act || {
    open: {},

    // Suggestions: after o.interval ms of typing, POSTs {prefixText} to the page method and lists
    // at most o.count answers under the box; a pick fills the box and leaves it, which fires its change event.
    autoComplete: function (id, o) {
        var box = document.getElementById(id), timer;
        if (!box || !o.enabled) return;
        var list = document.createElement('ul');
        list.className = o.listCss;
        list.style.cssText = 'position:absolute;display:none;z-index:1000;list-style:none;margin:0;padding:0;background:#fff;border:1px solid #999;text-align:left';
        box.parentNode.insertBefore(list, box.nextSibling);
        box.setAttribute('autocomplete', 'off');
        function show(items) {
            list.innerHTML = '';
            items.slice(0, o.count).forEach(function (value) {
                var item = document.createElement('li');
                item.className = o.itemCss;
                item.textContent = value;
                item.onmouseover = function () { item.className = o.highlightCss; };
                item.onmouseout = function () { item.className = o.itemCss; };
                item.onmousedown = function (e) {
                    e.preventDefault();
                    box.value = value;
                    list.style.display = 'none';
                    box.blur();
                };
                list.appendChild(item);
            });
            list.style.display = items.length ? 'block' : 'none';
            act.under(list, box);
        }
        box.addEventListener('input', function () {
            clearTimeout(timer);
            timer = setTimeout(function () {
                if (box.value.length < o.minLength) return show([]);
                var request = new XMLHttpRequest();
                request.open('POST', o.url);
                request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
                request.onload = function () { if (request.status == 200) show(JSON.parse(request.responseText).d); };
                request.send(JSON.stringify({ prefixText: box.value }));
            }, o.interval);
        });
        box.addEventListener('blur', function () { list.style.display = 'none'; });
    },

    // A panel hidden until its box is clicked, then shown under the box; a click elsewhere hides
    // it. It stays open across the partial postbacks of the ticks inside it.
    popup: function (id, o) {
        var box = document.getElementById(id), panel = document.getElementById(o.popup);
        if (!box || !panel) return;
        panel.style.position = 'absolute';
        panel.style.zIndex = 1000;
        panel.style.background = '#fff';
        panel.style.border = '1px solid #999';
        panel.style.overflow = 'auto';
        function place() {
            panel.style.display = act.open[o.popup] ? 'block' : 'none';
            act.under(panel, box);
        }
        box.onclick = function (e) {
            act.hideAll();
            act.open[o.popup] = true;
            place();
            e.stopPropagation();
        };
        panel.onclick = function (e) { e.stopPropagation(); };
        place();
        if (!act.clickHides) {
            act.clickHides = true;
            document.addEventListener('click', act.hideAll);
        }
    },

    // Places the shown, absolutely positioned element right under box.
    under: function (element, box) {
        var parent = element.offsetParent, at = box.getBoundingClientRect();
        if (!parent) return;
        var origin = parent == document.body ? { left: -window.scrollX, top: -window.scrollY } : parent.getBoundingClientRect();
        element.style.left = at.left - origin.left + 'px';
        element.style.top = at.bottom - origin.top + 'px';
    },

    // Hides every open popup panel.
    hideAll: function () {
        for (var id in act.open) {
            var panel = document.getElementById(id);
            if (panel) panel.style.display = 'none';
            delete act.open[id];
        }
    },

    // Whether the filtered box takes character c: never one of o.invalid; otherwise one of the
    // classes named in o.types, or with Custom one of o.valid.
    accepts: function (c, o) {
        if (o.invalid.indexOf(c) >= 0) return false;
        return (/Numbers/.test(o.types) && /[0-9]/.test(c))
            || (/LowercaseLetters/.test(o.types) && /[a-z]/.test(c))
            || (/UppercaseLetters/.test(o.types) && /[A-Z]/.test(c))
            || (/Custom/.test(o.types) && o.valid.indexOf(c) >= 0);
    },

    filter: function (id, o) {
        var box = document.getElementById(id);
        if (!box) return;
        box.addEventListener('keypress', function (e) {
            if (e.key.length == 1 && !e.ctrlKey && !act.accepts(e.key, o)) e.preventDefault();
        });
    },

    // The popup element shown as a modal overlay, the page behind dimmed: while the target is
    // clicked, or, where the target is the popup itself (an UpdateProgress), while it shows.
    modal: function (id, o) {
        var target = document.getElementById(id), popup = document.getElementById(o.popup);
        if (!target || !popup) return;
        var back = document.createElement('div');
        back.style.cssText = 'position:fixed;left:0;top:0;width:100%;height:100%;background:#000;opacity:0.4;z-index:9000;display:none';
        document.body.appendChild(back);
        popup.style.position = 'fixed';
        popup.style.left = '50%';
        popup.style.top = '50%';
        popup.style.transform = 'translate(-50%, -50%)';
        popup.style.zIndex = 9001;
        function show(on) {
            back.style.display = on ? 'block' : 'none';
            if (popup != target) popup.style.display = on ? 'block' : 'none';
        }
        if (popup == target) {
            new MutationObserver(function () { show(target.style.display != 'none' && target.style.visibility != 'hidden'); })
                .observe(target, { attributes: true, attributeFilter: ['style'] });
        } else {
            target.addEventListener('click', function () { show(true); });
            show(false);
        }
    }
};
