// Texts of the form preview's common.js, Dutch.
var formTexts = { noParagraphs: 'Geen paragrafen geselecteerd.' };
