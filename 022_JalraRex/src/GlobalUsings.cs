// The server files use the IxtaVik types (TzCommandError, TzTable, TzFilter, ...) throughout; some
// of them do not import the namespace themselves.
global using IxtaVik;
