// Texts of the form preview's common.js, English.
var formTexts = { noParagraphs: 'No paragraphs selected.' };
