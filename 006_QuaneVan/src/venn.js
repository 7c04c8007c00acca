// The project's own glue over the venn.js library (embedded as QuaneVan.venn.min.js): lays out the
// sets written by VennDiagramBuilder without a DOM. The data object maps "A", "B", "A&B", ... to
// counts; the result holds Sets (per source: cx, cy, r) and Columns (a label point per data key, in
// the data's order), in a width by height space.
// venn.js warns through console.log (an area left out of the drawing, say one source's circle inside
// another's); the script engine has no console, so those warnings are dropped.
var console = { log: function () { } };

function VennDiagram() {
    var width = 600, height = 600, padding = 15, fontSize = null;

    function chart(data) {
        var areas = [];
        for (var key in data) {
            areas.push({ sets: key.split('&'), size: data[key] });
        }

        var circles = venn.scaleSolution(
            venn.normalizeSolution(venn.venn(areas), Math.PI / 2), width, height, padding);
        var centres = venn.computeTextCentres(circles, areas);

        var result = { Sets: {}, Columns: {} };
        for (var name in circles) {
            result.Sets[name] = { cx: circles[name].x, cy: circles[name].y, r: circles[name].radius };
        }
        areas.forEach(function (area) {
            var centre = centres[area.sets.toString()];
            result.Columns[area.sets.join('&')] = { cx: centre.x, cy: centre.y };
        });
        return result;
    }

    chart.width = function (value) { width = value; return chart; };
    chart.height = function (value) { height = value; return chart; };
    chart.fontSize = function (value) { fontSize = value; return chart; };
    return chart;
}
