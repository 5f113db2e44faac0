// The server files use the IxtaVik types (TzCommandError, TzTable, TzFilter, ...) throughout; some
// of them do not import the namespace themselves.
global using IxtaVik;
// The log areas go by two names (LogEvents in the report code, EventID_Codes in the tenant events).
global using EventID_Codes = JalraRex.LogEvents;
