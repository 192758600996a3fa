-- Stand-in for SQL Server's built-ins over PostgreSQL 15: the T-SQL functions and operators that
-- the program's SQL uses and PostgreSQL lacks, in schema dbo. db/up.sh puts dbo first on the
-- search_path and loads this file before db/schema.sql, so `isnull(...)`, `len(...)`, `str(...)`
-- and `'a' + 'b'` resolve here. What PostgreSQL already has (left, right, ltrim, substring, round
-- on numeric, max, sum, avg, cast) is not repeated.
SET client_min_messages = warning;
CREATE SCHEMA IF NOT EXISTS dbo;

-- ISNULL(a, b): a, or b where a is NULL. Both sides take their common type: numeric for
-- ISNULL(Qty, 0), double precision for ISNULL(SUM(amountDebit), 0), varchar/text for
-- ISNULL(', ' + Address_1, '') and ISNULL([SIZE], '-').
CREATE OR REPLACE FUNCTION dbo.isnull(anycompatible, anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';

-- text + text is concatenation, NULL where either side is NULL (the ISNULL(', ' + x, '') idiom).
-- varchar and char(n) reach it through their implicit casts to text: ACC+'000',
-- Name+'('+codeNo+')', '400'+stocks, cast(q as varchar(50))+unit.
CREATE OR REPLACE FUNCTION dbo.concat_plus(text, text) RETURNS text
    LANGUAGE sql IMMUTABLE STRICT AS 'SELECT $1 || $2';
DROP OPERATOR IF EXISTS dbo.+ (text, text);
CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.concat_plus);

-- LEN(s): the length without trailing blanks.
CREATE OR REPLACE FUNCTION dbo.len(text) RETURNS integer
    LANGUAGE sql IMMUTABLE STRICT AS 'SELECT length(rtrim($1))';

-- STR(number [, length [, decimals]]): the number rounded to `decimals` places (0 by default),
-- right-justified in `length` characters (10 by default). Decimals are dropped to make it fit;
-- a number that still does not fit gives `length` asterisks.
CREATE OR REPLACE FUNCTION dbo.str(val double precision, width integer DEFAULT 10,
                                   places integer DEFAULT 0)
    RETURNS varchar LANGUAGE plpgsql IMMUTABLE STRICT AS $$
DECLARE
    s text;
BEGIN
    places := least(greatest(places, 0), 16);
    LOOP
        s := round(val::numeric, places)::text;
        EXIT WHEN length(s) <= width OR places = 0;
        places := places - 1;
    END LOOP;
    IF length(s) > width THEN
        RETURN repeat('*', greatest(width, 0));
    END IF;
    RETURN lpad(s, width);
END
$$;

-- ROUND(float, n): PostgreSQL has round(numeric, int) only; SQL Server's takes a float too.
CREATE OR REPLACE FUNCTION dbo.round(double precision, integer) RETURNS double precision
    LANGUAGE sql IMMUTABLE STRICT AS 'SELECT round($1::numeric, $2)::double precision';
