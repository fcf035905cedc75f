// Shared by the map pages: the track so far and the current position, drawn on a canvas.
var track = [], current = null;

function resetTrack() {
    track = [];
    current = null;
    draw();
}

function addTrackPoint(lat, lon) {
    track.push([lat, lon]);
    draw();
}

function setPosition(lat, lon) {
    current = [lat, lon];
    draw();
}

function draw() {
    var c = document.getElementById("map"), g = c.getContext("2d");
    c.width = document.documentElement.clientWidth;
    c.height = document.documentElement.clientHeight - 24;
    g.clearRect(0, 0, c.width, c.height);
    var pts = current ? track.concat([current]) : track;
    document.getElementById("pos").innerHTML = current ? current[0].toFixed(5) + ", " + current[1].toFixed(5) : "--";
    if (pts.length == 0) return;
    var minLat = pts[0][0], maxLat = minLat, minLon = pts[0][1], maxLon = minLon, i;
    for (i = 1; i < pts.length; i++) {
        minLat = Math.min(minLat, pts[i][0]); maxLat = Math.max(maxLat, pts[i][0]);
        minLon = Math.min(minLon, pts[i][1]); maxLon = Math.max(maxLon, pts[i][1]);
    }
    var span = Math.max(maxLat - minLat, maxLon - minLon, 0.0005);
    var scale = (Math.min(c.width, c.height) - 20) / span;
    function x(p) { return c.width / 2 + (p[1] - (minLon + maxLon) / 2) * scale; }
    function y(p) { return c.height / 2 - (p[0] - (minLat + maxLat) / 2) * scale; }
    g.strokeStyle = "#3070f0";
    g.lineWidth = 2;
    g.beginPath();
    for (i = 0; i < track.length; i++) {
        if (i == 0) g.moveTo(x(track[i]), y(track[i])); else g.lineTo(x(track[i]), y(track[i]));
    }
    g.stroke();
    if (current) {
        g.fillStyle = "#e03030";
        g.beginPath();
        g.arc(x(current), y(current), 5, 0, 2 * Math.PI);
        g.fill();
    }
}
