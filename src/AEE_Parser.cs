/*
 * Matches text against a command table that is loaded from text with one command per line.
 * Laduj_program or Laduj_program_txt must run first: it splits the text into non-blank lines,
 * records each line's position in indeksy and sorts both arrays together, so that Parsuj can walk
 * the table by prefix and return the matched command's line position. Parsuj reads one token at a
 * time through the shared cursor p and hands numbers to Liczbad, which builds on Liczbai. Liczbai
 * leaves its sign in znak, and the decimal readers read it before their second Liczbai call
 * overwrites it. Get_string reads free text up to a terminator.
 */
using System . Collections ;
using System . Collections . Generic ;
using UnityEngine ;

public class AEE_Parser : MonoBehaviour
{
    // Start is called before the first frame update
    void Start ()
    {
        
    }

    /// <summary>
    /// Holds the last integer from Liczbai and the last value from Liczbad; when Parsuj returns -4,
    /// the parsed number is left here.
    /// </summary>
    private int parser_int;
    private double parser_double;

    public string CommandFileName;
    
    /// <summary>
    /// Command entries, one per non-blank input line with any '\r' kept, sorted by Sortuj; indeksy
    /// runs in parallel and holds each entry's line position from before sorting.
    /// </summary>
    private string [ ] tab;
    private int [ ] indeksy;

    /// <summary>
    /// Number of entries in tab and indeksy.
    /// </summary>
    private int maks;

    /// <summary>
    /// Reads one token starting at p and leaves p after it. Returns -2 at end of input, -3 for a
    /// '/' comment, -4 for a number (e.g. "12.5" goes into parser_double), -1 for an unknown word,
    /// or else the input line position of the matched command.
    /// </summary>
    public int Parsuj ( string s , ref int p )
    {
        int i;
        int ip = 0;
        int id = 0;
        if ( p >= s.Length ) return - 2;
        while ( s[p] == ' ' )
        {
            p++;
            if ( p >= s.Length ) return - 2;
        }
        // p stops on the '\n', so the next call reads that newline as an empty word and returns
        // -1.
        if ( s[p] == '/' )
        {
            while ( p < s.Length && s[p] != '\n' ) p ++ ;
            return -3;
        }
        {
            bool ok;
            ok = true;
            while ( ok )
            {
                if ( ( s[p] >= '0' && s[p] <= '9' ) || ( s[p] == '-' ) )
                {
                    ok = false;
                    Liczbad ( s , ref p );
                    return -4;
                }
                else
                {
                    // A space or newline ends the word; the p++ below still runs, so the
                    // terminator is consumed.
                    if ( s[p] == ' ' || s[p] == '\n' ) ok = false;
                    if ( ok ) 
                    {
                        // The search starts at the last matched entry because sorting keeps
                        // entries that share a prefix next to each other.
                        // A character that no entry has here ends the word as unknown, unless it
                        // is the matched entry's last character.
                        for ( i = id ; i <= maks ; i ++ )
                        {
                            // Entries with no character left to compare at position ip are passed
                            // over; only running off the end of the table rejects the word.
                            if ( i >= maks || ip >= ( tab [ i ].Length - 1 ) )
                            {
                                if ( i >= maks && ( maks == 0 || tab [ id ] [ ip ] != s [ p ] ) )
                                {
                                    p++;
                                    return -1;
                                }
                            }
                            else if ( tab[ i ] [ ip ] == s[ p ] )
                            {
                                id = i;
                                ip ++ ;
                                break;
                            }
                        }
                    }
                    p ++ ;
                    if ( p >= s.Length ) ok = false;
                }
            }
            // A match needs all but the entry's last character, which the word may leave out,
            // e.g. "GO\r" matches "GO".
            if ( ip > 0 && ip == ( tab [ id ].Length - 1 ) ) return indeksy [ id ];   
        }           
        return -1;
    }

    /// <summary>
    /// Loads the command table from a file path, reading the whole file at once.
    /// </summary>
    public void Laduj_program ( string n )
    {
        string s = System.IO.File.ReadAllText ( n );
        Laduj_program_txt ( s );
    }

    /// <summary>
    /// Builds the table in two passes over the text: the first counts non-blank lines to size the
    /// arrays, the second copies each line without its '\n'. A '\n' at the start of a line is
    /// skipped in both passes, so "A\n\nB" gives two entries, and a last line without '\n' still
    /// counts.
    /// </summary>
    public void Laduj_program_txt ( string tekst )
    {
        int i, j;
        int id = 0;

        i = 0;
        j = 0;
        while ( j < tekst.Length )
        {
            if ( i == 0 && tekst[j] == '\n' ) { }
            else
            {
                if ( tekst[j] == '\n' )
                {
                    i = 0;
                    id ++ ;
                }
                else i ++ ;
            }
            j ++ ;
        }
        maks = id;
        if ( i > 0 ) maks ++ ;

        tab = new string [ maks ];
        indeksy = new int [ maks ];

        id = 0;        
        i = 0;
        for ( j = 0 ; j < tekst.Length && id < maks ; j ++ )
        {
            if ( i == 0 && tekst[j] == '\n' ) { }
            else
            {
                i ++ ;
                if ( tekst[j] == '\n' )
                {
                    i = 0;
                    id ++ ;
                }
                else tab[id] += tekst[j];
            }
        }


        for ( i = 0 ; i < maks ; i ++ )
        {
            // Each entry starts with its own position, so after Sortuj moves entries indeksy still
            // points back to the line they came from.
            indeksy [ i ] = i;
        }
                
        Sortuj ( );
    }

    /// <summary>
    /// Swaps two entries and their indeksy values together so the pairing stays intact.
    /// </summary>
    private void Zamien ( int z1 , int z2 )
    {
        string a, b;
        a = tab [ z1 ];
        b = tab [ z2 ];
        tab [ z1 ] = b;
        tab [ z2 ] = a;
        int t1, t2;
        t1 = indeksy [ z1 ];
        t2 = indeksy [ z2 ];
        indeksy [z1] = t2;
        indeksy [ z2 ] = t1;
    }

    /// <summary>
    /// Bubble sort by character code over maks-1 passes. Two entries are compared only over their
    /// shared length, so when one is a prefix of the other, e.g. "GO" and "GOTO", they keep their
    /// order.
    /// </summary>
    private void Sortuj ()
    {
        int i,j;
        int k = 0;
        for ( i = 0 ; i < maks - 1 ; i ++)
        {
            for ( j = 0 ; j < maks - 1 ; j ++)
            {
                k = 0;
                while ( k < tab [ j ].Length && k < tab [ j + 1 ].Length &&
                        tab [ j ] [ k ] != 0 &&
                        tab[j+1][k] != 0 )
                {
                    if ( tab [ j ] [ k ] > tab [ j + 1 ] [ k ]  )
                    {
                        Zamien( j , j+1);
                        break;

                    }
                    else if ( tab [ j ] [ k ] != tab [ j + 1 ] [ k ] ) break;
                    
                    k ++ ;
                }
            }
        }
    }

    /// <summary>
    /// Reads a number that may have a fraction after '.' or ','. Liczbai consumes the character
    /// after the integer part, so s[p-1] is that separator. E.g. "3.25 ": the integer part gives 3
    /// with p past '.', the fraction gives 25 with p past the space, pp1 moves one on, and two loop
    /// steps scale 25 to 0.25, giving 3.25.
    /// </summary>
    public double Liczbad ( string s , ref int p )
    {
        int ip;
        int pp1;

        ip = Liczbai ( s , ref p );
        pp1 = p;
        if ( p >= s.Length )
        {
            parser_double = ip;
        }
        else if ( s[p - 1] == '.' || s[p - 1] == ',' )
        {
            double id;
            int ipp;

            bool minus;
            minus = false;
            // Saved now because the fraction's Liczbai call resets znak; for "-0.5" the integer
            // part is 0 and carries no sign, so only this flag restores -0.5.
            if ( znak < 0 ) minus = true;
            
            ipp = p;
            id = Liczbai ( s , ref p );
            // A '-' after the separator makes the fraction negative; p goes back to just past the
            // separator and only the integer part is returned.
            if ( id < 0 )
            {
                p = ipp;
                return ip;
            }

            // If the fraction ran to the end of the string, no terminator was consumed after its
            // last digit, so the count p - pp1 needs no correction.
            if ( s[p - 1] < '0' || s[p - 1] > '9' )
            {
                pp1++ ;
            }

            // One step per digit read, so leading zeros count: "1.05" reads 5 over two digits and
            // gives 0.05.
            for ( int i = pp1 ; i < p ; i ++ )
            {
                id *= 0.1d;
            }

            // A negative integer part gives the fraction the same sign, e.g. -1 and 0.5 give -1.5.
            if ( ip < 0 )
            {                
                id = - id;
            }
            id = ip + id;

            if ( minus && ip == 0 ) id = - id;

            parser_double = id;
        }
        else
        {
            parser_double = ip;
        }

        return parser_double;
    }

    /// <summary>
    /// Same steps as Liczbad but in float, and without storing into parser_double.
    /// </summary>
    public float Liczbaf ( string s, ref int p )
    {
        int ip;
        int pp1;

        ip = Liczbai ( s, ref p );
        pp1 = p;
        if ( p >= s.Length )
        {
            return ip;
        }
        else if ( s[p - 1] == '.' || s[p - 1] == ',' )
        {
            float id;
            int ipp;

            bool minus;
            minus = false;
            if ( znak < 0 ) minus = true;

            ipp = p;
            id = Liczbai ( s, ref p );
            if ( id < 0 )
            {
                p = ipp;
                return ip;
            }

            if ( s[p - 1] < '0' || s[p - 1] > '9' )
            {
                pp1++;
            }

            for ( int i = pp1; i < p; i++ )
            {
                id *= 0.1f;
            }

            if ( ip < 0 )
            {
                id = -id;
            }
            id = ip + id;

            if ( minus && ip == 0 ) id = -id;

            return id;
        }
        else
        {
            return ip;
        }
    }

    /// <summary>
    /// Sign of the last number Liczbai read: -1 after a leading '-', else 1.
    /// </summary>
    private int znak = 1;
    /// <summary>
    /// Skips up to 50 characters to the first digit or '-', then reads digits until a non-digit,
    /// which is consumed, or the end of the string. Returns 0 if the string ends before any digit
    /// or '-'. E.g. "ab-42;" returns -42 with p past ';'.
    /// </summary>
    public int Liczbai ( string s , ref int p )
    {
        int suma = 0;
        char a = ' ';

        znak = 1;

        int i, ok;
        i = 0;
        ok = 0;
        while ( i < 50  && ok == 0 )
        {
            if ( p >= s.Length ) return 0;
            a = s [ p ];
            p ++ ;
            if ( a == '-' ||
                 a == '0' ||
                 a == '1' ||
                 a == '2' ||
                 a == '3' ||
                 a == '4' ||
                 a == '5' ||
                 a == '6' ||
                 a == '7' ||
                 a == '8' ||
                 a == '9' ) ok = 1;
            i++ ;
        }

        if ( a == '-' )
        {
            znak = -1;
            if ( p >= s.Length ) return 0;
            a = s [ p ];
            p ++ ;
        }

        // A '-' followed by a non-digit gives 0 here, because char_to_int maps non-digits to 0.
        suma = char_to_int ( a );

        i = 0;
        ok = 0;
        while ( i < 50 && ok == 0 && p < s.Length )
        {
            a = s[p];
            p ++ ;
            if ( a == '0' ||
                 a == '1' ||
                 a == '2' ||
                 a == '3' ||
                 a == '4' ||
                 a == '5' ||
                 a == '6' ||
                 a == '7' ||
                 a == '8' ||
                 a == '9' )
            {
                suma = suma * 10 + char_to_int ( a );
            }
            else ok = 1;
            if ( p >= s.Length ) ok = 1;
            i ++ ;
        }

        parser_int = suma * znak;

        return parser_int;
    }

    private int char_to_int ( char t )
    {
        if ( t >= '0' && t <= '9' ) return t - '0';
        return 0;
    }

    /// <summary>
    /// Skips leading characters until one is printable ASCII above space or one of the listed code
    /// points, then collects characters up to a newline, '\r', ';' or, when space_breaks is true, a
    /// space. The terminator is consumed but not returned; at the end of the string the text
    /// collected so far is returned.
    /// </summary>
    public string Get_string ( string s , ref int p , bool space_breaks )
    {
        string t = "";
        bool ok = true;
        while ( ok)
        {
            if ( p >= s.Length ) return t;
            if (    ( s[p] > 32 && s[p] < 128 ) ||
                    s[p] == 260 || s[p] == 261 || s[p] == 262 || s[p] == 263 || s[p] == 280 || s[p] == 281 || s[p] == 321 || s[p] == 322 || s[p] == 323 || s[p] == 324 ||
                    s[p] == 211 || s[p] == 243 || s[p] == 346 || s[p] == 347 || s[p] == 379 || s[p] == 380 || s[p] == 377 || s[p] == 378 ) ok = false;
            else p ++ ;
        }
        ok = true;
        while ( ok && p < s.Length )
        {
            if ( p >= s.Length ) return t;
            if (    s [p] != ' ' || !space_breaks )
            {
                if (    s [p] != '\n' &&
                        s[p] != '\r' && s[p] != ';' )
                { 
                    t += s[p];

                }
                else ok = false;
            }
            else ok = false;
            p ++ ;
        }
        return t;
    }
   
    /// <summary>
    /// Logs the entry count next to the array length, then each entry with its sorted position.
    /// </summary>
    public void Debug_wypisz ( )
    {
        
        UnityEngine.Debug.Log ( maks.ToString ( ) + " == " + tab.Length );
        for ( int a = 0 ; a < tab.Length ; a ++ )
        {
            UnityEngine.Debug.Log ( a.ToString( ) + ") " + tab [ a ] );
        }
       
    }

}
