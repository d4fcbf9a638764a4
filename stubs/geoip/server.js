// Stand-in for the two web services that the network globe asks, which can't be had here: an HTTP
// server on loopback that the program reaches as its http_proxy, answering by host.
// whatsmyip.example: the caller's own address, as plain text.
// geoip-api.example/GeoIP/lookup/target,ADDRESS/: where ADDRESS is, from geoip-lite's offline data.
const http = require('http');
const geoip = require('geoip-lite');

http.createServer((request, response) => {
	const url = new URL(request.url, 'http://' + request.headers.host);
	if (url.hostname === 'whatsmyip.example') return response.end(request.socket.remoteAddress.replace(/^::ffff:/, ''));
	const target = /^\/GeoIP\/lookup\/target,(.*)\/$/.exec(url.pathname);
	if (url.hostname !== 'geoip-api.example' || !target) {
		response.statusCode = 404;
		return response.end();
	}
	const place = geoip.lookup(decodeURIComponent(target[1]));
	response.setHeader('Content-Type', 'application/json');
	// The status first, then lat, lng and the place: the order that the globe reads them in.
	response.end(place ? JSON.stringify({ status: 1, lookup: {
		lat: String(place.ll[0]),
		lng: String(place.ll[1]),
		location: place.city ? place.city + ', ' + place.country : place.country,
	} }) : '{"status":0}');
}).listen(process.env.PORT, '127.0.0.1');
