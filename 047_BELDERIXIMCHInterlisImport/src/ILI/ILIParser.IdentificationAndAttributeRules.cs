/*
 * Reads two parts of a model text through the ANTLR runtime: identification lists, which become
 * Identification objects inside an Identifications collection, and attribute definitions, which
 * become Attribute objects carrying an AttributeType. Each method matches one rule and may call
 * others. identifikationen_lineattr reaches identdef and then the recursive more_identdefs.
 * attribute goes down through lokalAttribut, wertebereich, attributtyp and basistyp to koord2 or
 * koord3, or uses bezAttribut for a reference. The methods share the input stream and this.state:
 * objects are built and passed to Item only when state.backtracking is 0, and state.failed makes a
 * speculative parse unwind without side effects. Each method catches RecognitionException, reports
 * it, recovers and returns normally, often with a null result.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
    using System;
    using System.Collections.Generic;
    using Antlr.Runtime;

    public partial class ILIParser : Parser
    {
        // $ANTLR start identifikationen_lineattr
        public void identifikationen_lineattr(IAttributeContainer container)
        {
            // A RecognitionException raised in the body, including the NoViableAltException thrown
            // below, is caught at the end of this method and reported, then recovered from. The
            // caller therefore always gets a normal return and must not assume the identification
            // list was fully read.
            try
            {
                // alt15 starts at 2, which skips the optional ws; only the lookahead test below
                // raises it to 1. The same default-then-test pattern appears for every optional ws
                // in these methods.
                int alt15 = 2;
                int LA15_0 = input.LA(1);
                // Optional leading whitespace is taken when the next token is in the
                // NEWLINE..WHITESPACE range or is EXCLAMATION or SLASH. The same test guards every
                // optional ws in this file.
                if ((((LA15_0 >= NEWLINE) && (LA15_0 <= WHITESPACE)) || (LA15_0 == EXCLAMATION)) || (LA15_0 == SLASH))
                {
                    alt15 = 1;
                }
                switch (alt15)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:255:3: ws
                        this.PushFollow(FOLLOW_ws_in_identifikationen_lineattr3259);
                        this.ws();
                        // Each PushFollow is paired with this decrement once the called rule
                        // returns, so the follow-set stack that Recover reads stays balanced.
                        // Dropping a decrement would leave stale follow sets that later error
                        // recovery would use.
                        this.state._fsp--;
                        // state.failed is set only while backtracking. The method then abandons
                        // the rule at once, before any object is created, so the speculating
                        // caller can try another path.
                        if (this.state.failed)
                        {
                            return;
                        }
                        break;
                }
                // Semantic actions run only outside speculation (backtracking is 0), so a
                // syntactic prediction never creates or attaches objects.
                if (this.state.backtracking == 0)
                {
                    // A new Identifications replaces whatever the container held before. It has to
                    // exist before identdef runs, because identdef appends each completed
                    // Identification to container.Identifications. With the k_NO alternative it
                    // stays empty.
                    container.Identifications = new Identifications();
                    // The collection is passed to Item right away, before any of its entries has
                    // been parsed.
                    this.Item(container.Identifications);
                }
                int alt16 = 2;
                // A single lookahead token picks the branch: CAP_N selects k_NO ws k_IDENT and
                // CAP_I selects k_IDENT ws identdef more_identdefs.
                int LA16_1 = input.LA(1);
                if ((LA16_1 == CAP_N))
                {
                    alt16 = 1;
                }
                else if ((LA16_1 == CAP_I))
                {
                    alt16 = 2;
                }
                else
                {
                    // Any other token is a syntax error. While speculating, the method only marks
                    // state.failed and returns. Otherwise NoViableAltException is thrown and the
                    // catch at the end of the method handles it.
                    if (state.backtracking > 0)
                    {
                        state.failed = true;
                        return;
                    }
                    // Outside speculation, Identifications has already been replaced at this
                    // point, so a container that reaches this error is left with an empty
                    // collection.
                    throw new NoViableAltException("", 55, 0, input);
                }
                switch (alt16)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:260:4: k_NO ws k_IDENT
                        this.PushFollow(FOLLOW_k_NO_in_identifikationen_lineattr3273);
                        // The k_NO form adds no entries: the collection created above stays empty
                        // and more_identdefs is not called.
                        this.k_NO();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        this.PushFollow(FOLLOW_ws_in_identifikationen_lineattr3275);
                        // Unlike the leading ws, this ws is required, so k_NO and k_IDENT must be
                        // separated by something ws accepts.
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        this.PushFollow(FOLLOW_k_IDENT_in_identifikationen_lineattr3277);
                        this.k_IDENT();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        break;
                    case 2:
                        // C:\\Bases\\ILI\\IliParser.g:261:4: k_IDENT ws identdef more_identdefs
                        this.PushFollow(FOLLOW_k_IDENT_in_identifikationen_lineattr3282);
                        // In this branch k_IDENT is followed by a required ws and then at least
                        // one identdef.
                        this.k_IDENT();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        this.PushFollow(FOLLOW_ws_in_identifikationen_lineattr3284);
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        this.PushFollow(FOLLOW_identdef_in_identifikationen_lineattr3286);
                        // The first identdef is mandatory. The container is passed on so that
                        // identdef can append to the Identifications collection created above.
                        this.identdef(container);
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        // C:\\Bases\\ILI\\IliParser.g:261:25: more_identdefs
                        this.PushFollow(FOLLOW_more_identdefs_in_identifikationen_lineattr3292);
                        // more_identdefs then reads zero or more further identdefs by recursion.
                        this.more_identdefs(container);
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        break;
                }
            }
            catch (RecognitionException re)
            {
                // ReportError reports the error, and Recover resynchronises the input using the
                // follow sets pushed so far. The method then returns normally and parsing
                // continues in the caller.
                this.ReportError(re);
                this.Recover(input, re);
            }
            return;
        }

        // $ANTLR end identifikationen_lineattr
        // $ANTLR start more_identdefs
        public void more_identdefs(IAttributeContainer container)
        {
            try
            {
                int alt17 = 2;
                // dfa57 predicts with as much lookahead as it needs. Prediction 2 means another
                // identdef follows. Any other value is the empty alternative: the switch does
                // nothing and the method returns without consuming input, which ends the
                // recursion.
                alt17 = this.dfa57.Predict(this.input);
                switch (alt17)
                {
                    case 2:
                        // C:\\Bases\\ILI\\IliParser.g:265:4: ws identdef more_identdefs
                        int alt19 = 2;
                        // The ws before each further identdef is optional and is chosen by the
                        // same one-token test used throughout.
                        int LA19_0 = input.LA(1);
                        if ((((LA19_0 >= NEWLINE) && (LA19_0 <= WHITESPACE)) || (LA19_0 == EXCLAMATION)) || (LA19_0 == SLASH))
                        {
                            alt19 = 1;
                        }
                        switch (alt19)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:265:3: ws
                                this.PushFollow(FOLLOW_ws_in_more_identdefs3324);
                                this.ws();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                break;
                        }
                        this.PushFollow(FOLLOW_identdef_in_more_identdefs3327);
                        this.identdef(container);
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        this.PushFollow(FOLLOW_more_identdefs_in_more_identdefs3331);
                        // Each further identdef adds one level of recursion. With n identdefs
                        // after the first, more_identdefs runs n+1 times and the last call takes
                        // the empty alternative, so stack depth grows with the length of the list.
                        this.more_identdefs(container);
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        break;
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return;
        }

        // $ANTLR end more_identdefs
        // $ANTLR start identdef
        public void identdef(IAttributeContainer container)
        {
            string name = null;
            // Holds every name of one comma-separated group in input order. Duplicate names are
            // kept as they are.
            List<string> listIdents = new List<string>();
            // Stays null while speculating, because it is built only when backtracking is 0.
            Identification identification = null;
            try
            {
                // C:\\Bases\\ILI\\IliParser.g:270:3: name ( ws COMMA ws name )* ws SEMICOLON
                this.PushFollow(FOLLOW_name_in_identdef3353);
                // The first name is required; the loop below collects the rest.
                name = this.name();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return;
                }
                if (this.state.backtracking == 0)
                {
                    // Example: for A , B , C followed by the semicolon, A is added here and B and
                    // C in the loop, so listIdents ends as A, B, C.
                    listIdents.Add(name);
                }
                // dfa60 decides, before any optional ws is consumed, whether another ws COMMA ws
                // name group follows. One token is not enough for this, because the same optional
                // ws can also come before the SEMICOLON that closes the identdef.
                while (true)
                {
                    // C:\\Bases\\ILI\\IliParser.g:270:19: ( ws COMMA ws name )*
                    if (dfa60.Predict(input) != 1)
                    {
                        break;
                    }
                    // C:\\Bases\\ILI\\IliParser.g:270:26: ws COMMA ws name
                    int alt21 = 2;
                    int LA21_0 = input.LA(1);
                    if ((((LA21_0 >= NEWLINE) && (LA21_0 <= WHITESPACE)) || (LA21_0 == EXCLAMATION)) || (LA21_0 == SLASH))
                    {
                        alt21 = 1;
                    }
                    switch (alt21)
                    {
                        case 1:
                            // C:\\Bases\\ILI\\IliParser.g:270:25: ws
                            this.PushFollow(FOLLOW_ws_in_identdef3366);
                            this.ws();
                            this.state._fsp--;
                            if (this.state.failed)
                            {
                                return;
                            }
                            break;
                    }
                    // Match consumes the COMMA. While speculating, a mismatch only sets
                    // state.failed, which the next check turns into an early return.
                    this.Match(input, COMMA, FOLLOW_COMMA_in_identdef3369);
                    if (this.state.failed)
                    {
                        return;
                    }
                    int alt22 = 2;
                    int LA22_0 = input.LA(1);
                    // Whitespace is also allowed after the comma and before the next name.
                    if ((((LA22_0 >= NEWLINE) && (LA22_0 <= WHITESPACE)) || (LA22_0 == EXCLAMATION)) || (LA22_0 == SLASH))
                    {
                        alt22 = 1;
                    }
                    switch (alt22)
                    {
                        case 1:
                            // C:\\Bases\\ILI\\IliParser.g:270:36: ws
                            this.PushFollow(FOLLOW_ws_in_identdef3371);
                            this.ws();
                            this.state._fsp--;
                            if (this.state.failed)
                            {
                                return;
                            }
                            break;
                    }
                    this.PushFollow(FOLLOW_name_in_identdef3376);
                    name = this.name();
                    this.state._fsp--;
                    if (this.state.failed)
                    {
                        return;
                    }
                    if (this.state.backtracking == 0)
                    {
                        listIdents.Add(name);
                    }
                }
                if (this.state.backtracking == 0)
                {
                    // The Identification is built from the collected names and passed to Item
                    // before the closing SEMICOLON is matched. It is appended to
                    // container.Identifications only after that match succeeds.
                    identification = new Identification(container, listIdents);
                    this.Item(identification);
                }
                int alt24 = 2;
                int LA24_0 = input.LA(1);
                if ((((LA24_0 >= NEWLINE) && (LA24_0 <= WHITESPACE)) || (LA24_0 == EXCLAMATION)) || (LA24_0 == SLASH))
                {
                    alt24 = 1;
                }
                switch (alt24)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:272:36: ws
                        this.PushFollow(FOLLOW_ws_in_identdef3397);
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        break;
                }
                // The SEMICOLON ends the group. The optional ws before it is the same ws that
                // dfa60 had to look past.
                this.Match(input, SEMICOLON, FOLLOW_SEMICOLON_in_identdef3400);
                if (this.state.failed)
                {
                    return;
                }
                if (this.state.backtracking == 0)
                {
                    // Relies on container.Identifications being set, as identifikationen_lineattr
                    // does before it calls identdef. If the SEMICOLON match throws instead, the
                    // catch skips this line, and the Identification that already reached Item is
                    // not appended.
                    container.Identifications.Add(identification);
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return;
        }

        // $ANTLR end identdef
        // $ANTLR start attribute
        public void attribute(IAttributeContainer container)
        {
            // Holds the konsistenzbedingung text of the current definition, or null when it has
            // none.
            string bez = null;
            AttributeType localAttributType = null;
            AttributeType bezAttributType = null;
            string attributeName = null;
            // Records whether k_OPTIONAL appeared after the colon of the current definition.
            bool optional = false;
            AttributeType attributeType = null;
            try
            {
                // C:\\Bases\\ILI\\IliParser.g:277:3: ( ( ws name ws COLON ( ws k_OPTIONAL )? ( lokalAttribut | bezAttribut )? ( konsistenzbedingung )? ws SEMICOLON )+ )
                // C:\\Bases\\ILI\\IliParser.g:277:5: ( ws name ws COLON ( ws k_OPTIONAL )? ( lokalAttribut | bezAttribut )? ( konsistenzbedingung )? ws SEMICOLON )+
                {
                    // C:\\Bases\\ILI\\IliParser.g:277:5: ( ws name ws COLON ( ws k_OPTIONAL )? ( lokalAttribut | bezAttribut )? ( konsistenzbedingung )? ws SEMICOLON )+
                    int cnt37 = 0;
                    // Reads one or more attribute definitions. cnt37 counts the completed ones so
                    // that the loop can tell an empty section apart from the normal end of the
                    // list.
                    while (true)
                    {
                        int alt37 = 2;
                        // dfa69 predicts 1 when another definition starts; any other value ends
                        // the loop.
                        alt37 = this.dfa69.Predict(this.input);
                        if (alt37 != 1)
                        {
                            // Once at least one definition has been read, the end of the list is
                            // the normal way out.
                            if (cnt37 >= 1)
                            {
                                break;
                            }
                            // With no definition at all the rule fails. While speculating it only
                            // marks state.failed. Otherwise EarlyExitException is thrown and the
                            // catch below reports it, so the container receives no attributes from
                            // this call.
                            if (state.backtracking > 0)
                            {
                                state.failed = true;
                                return;
                            }
                            EarlyExitException eee37 = new EarlyExitException(69, input);
                            throw eee37;
                        }
                        // C:\\Bases\\ILI\\IliParser.g:278:4: ws name ws COLON ( ws k_OPTIONAL )? ( lokalAttribut | bezAttribut )? ( konsistenzbedingung )? ws SEMICOLON
                        if (this.state.backtracking == 0)
                        {
                            // optional, bez and attributeType are reset for each attribute, so an
                            // attribute without lokalAttribut or bezAttribut gets no type.
                            optional = false;
                            bez = null;
                            attributeType = null;
                        }
                        int alt29 = 2;
                        int LA29_0 = input.LA(1);
                        if ((((LA29_0 >= NEWLINE) && (LA29_0 <= WHITESPACE)) || (LA29_0 == EXCLAMATION)) || (LA29_0 == SLASH))
                        {
                            alt29 = 1;
                        }
                        switch (alt29)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:278:5: ws
                                this.PushFollow(FOLLOW_ws_in_attribute3438);
                                this.ws();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                break;
                        }
                        this.PushFollow(FOLLOW_name_in_attribute3441);
                        // attributeName is overwritten in each iteration, so only the current
                        // definition's name reaches the Attribute constructor.
                        attributeName = this.name();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return;
                        }
                        int alt30 = 2;
                        int LA30_0 = input.LA(1);
                        if ((((LA30_0 >= NEWLINE) && (LA30_0 <= WHITESPACE)) || (LA30_0 == EXCLAMATION)) || (LA30_0 == SLASH))
                        {
                            alt30 = 1;
                        }
                        switch (alt30)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:278:15: ws
                                this.PushFollow(FOLLOW_ws_in_attribute3443);
                                this.ws();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                break;
                        }
                        this.Match(input, COLON, FOLLOW_COLON_in_attribute3446);
                        if (this.state.failed)
                        {
                            return;
                        }
                        int alt32 = 2;
                        // dfa65 decides whether the optional ws k_OPTIONAL pair follows. One token
                        // cannot decide this, because a ws can just as well come before the type,
                        // the konsistenzbedingung or the SEMICOLON.
                        alt32 = this.dfa65.Predict(this.input);
                        switch (alt32)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:278:29: ws k_OPTIONAL
                                int alt31 = 2;
                                int LA31_0 = input.LA(1);
                                if ((((LA31_0 >= NEWLINE) && (LA31_0 <= WHITESPACE)) || (LA31_0 == EXCLAMATION)) || (LA31_0 == SLASH))
                                {
                                    alt31 = 1;
                                }
                                switch (alt31)
                                {
                                    case 1:
                                        // C:\\Bases\\ILI\\IliParser.g:278:28: ws
                                        this.PushFollow(FOLLOW_ws_in_attribute3459);
                                        this.ws();
                                        this.state._fsp--;
                                        if (this.state.failed)
                                        {
                                            return;
                                        }
                                        break;
                                }
                                this.PushFollow(FOLLOW_k_OPTIONAL_in_attribute3462);
                                this.k_OPTIONAL();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                if (this.state.backtracking == 0)
                                {
                                    // Set only when the keyword was actually parsed outside
                                    // speculation. Otherwise it keeps the false given to it at the
                                    // start of each definition.
                                    optional = true;
                                }
                                break;
                        }
                        int alt33 = 2;
                        // dfa66 chooses between a local type (1), a reference introduced by MINUS
                        // LARGER (2) and no type at all (any other value). With no type,
                        // attributeType stays null and the Attribute is built with a null type.
                        alt33 = this.dfa66.Predict(this.input);
                        switch (alt33)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:279:4: lokalAttribut
                                this.PushFollow(FOLLOW_lokalAttribut_in_attribute3475);
                                localAttributType = this.lokalAttribut();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                if (this.state.backtracking == 0)
                                {
                                    // The local type is whatever wertebereich returned: a
                                    // basistyp, linientyp or flaechentyp result, or a
                                    // DomainReference.
                                    attributeType = localAttributType;
                                }
                                break;
                            case 2:
                                // C:\\Bases\\ILI\\IliParser.g:280:4: bezAttribut
                                this.PushFollow(FOLLOW_bezAttribut_in_attribute3487);
                                bezAttributType = this.bezAttribut();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                if (this.state.backtracking == 0)
                                {
                                    // The reference form yields the TableReference built by
                                    // bezAttribut.
                                    attributeType = bezAttributType;
                                }
                                break;
                        }
                        int alt34 = 2;
                        // dfa67 decides whether a konsistenzbedingung follows. Its leading
                        // wsNoExplanation looks like the wsNoExplanation before the SEMICOLON, so
                        // the decision may need more than one token.
                        alt34 = this.dfa67.Predict(this.input);
                        switch (alt34)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:280:40: konsistenzbedingung
                                this.PushFollow(FOLLOW_konsistenzbedingung_in_attribute3502);
                                // bez receives the explanation text, or null when
                                // konsistenzbedingung recovered from an error.
                                bez = this.konsistenzbedingung();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                break;
                        }
                        int alt35 = 2;
                        int LA35_0 = input.LA(1);
                        // This test leaves out SLASH, unlike the ws tests, so a SLASH at this
                        // point does not begin the whitespace before the semicolon.
                        if (((LA35_0 == EXCLAMATION) || ((LA35_0 >= NEWLINE) && (LA35_0 <= WHITESPACE))))
                        {
                            alt35 = 1;
                        }
                        switch (alt35)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:281:3: wsNoExplanation
                                this.PushFollow(FOLLOW_wsNoExplanation_in_attribute3506);
                                this.wsNoExplanation();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return;
                                }
                                break;
                        }
                        this.Match(input, SEMICOLON, FOLLOW_SEMICOLON_in_attribute3509);
                        if (this.state.failed)
                        {
                            return;
                        }
                        if (this.state.backtracking == 0)
                        {
                            // The Attribute gets the name, the possibly null type, the optional
                            // flag and the bez text. It is added to the container and then passed
                            // to Item, in that order. Example: for a definition with k_OPTIONAL, a
                            // local type and no explanation, optional is true and bez is null.
                            Attribute attribute = new Attribute(attributeName, attributeType, optional, bez);
                            container.Add(attribute);
                            this.Item(attribute);
                        }
                        // Only definitions whose SEMICOLON was matched are counted; a failed
                        // definition returns or throws before reaching this line.
                        cnt37++;
                    }
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return;
        }

        // $ANTLR end attribute
        // $ANTLR start konsistenzbedingung
        public string konsistenzbedingung()
        {
            // The result stays null when nothing is parsed, while speculating, or when an error
            // was recovered from.
            string bez = null;
            string bezText = null;
            try
            {
                int alt38 = 2;
                int LA38_0 = input.LA(1);
                // Uses the same whitespace test without SLASH as the wsNoExplanation before the
                // semicolon in attribute.
                if (((LA38_0 == EXCLAMATION) || ((LA38_0 >= NEWLINE) && (LA38_0 <= WHITESPACE))))
                {
                    alt38 = 1;
                }
                switch (alt38)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:284:3: wsNoExplanation
                        this.PushFollow(FOLLOW_wsNoExplanation_in_konsistenzbedingung3534);
                        this.wsNoExplanation();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return bez;
                        }
                        break;
                }
                this.PushFollow(FOLLOW_explanation_in_konsistenzbedingung3539);
                // explanation is required once this rule is entered; attribute calls it only when
                // dfa67 has predicted it.
                bezText = this.explanation();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return bez;
                }
                if (this.state.backtracking == 0)
                {
                    bez = bezText;
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return bez;
        }

        // $ANTLR end konsistenzbedingung
        // $ANTLR start lokalAttribut
        public AttributeType lokalAttribut()
        {
            // This method only wraps wertebereich: it returns wertebereich's result, or null while
            // speculating or after a recovered error.
            AttributeType attributeType = null;
            AttributeType wertebereichType = null;
            try
            {
                // C:\\Bases\\ILI\\IliParser.g:288:3: wertebereich
                this.PushFollow(FOLLOW_wertebereich_in_lokalAttribut3562);
                wertebereichType = this.wertebereich();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attributeType;
                }
                if (this.state.backtracking == 0)
                {
                    attributeType = wertebereichType;
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return attributeType;
        }

        // $ANTLR end lokalAttribut
        // $ANTLR start wertebereich
        public AttributeType wertebereich()
        {
            AttributeType attributeType = null;
            AttributeType attributtypResult = null;
            string domainname = null;
            try
            {
                int alt40 = 2;
                // dfa72 separates an inline type (1) from a named domain (2). Both can begin with
                // optional ws, since koord2 and koord3 accept leading ws, so the choice may need
                // more than one token.
                alt40 = this.dfa72.Predict(this.input);
                switch (alt40)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:290:5: attributtyp
                        this.PushFollow(FOLLOW_attributtyp_in_wertebereich3590);
                        attributtypResult = this.attributtyp();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = attributtypResult;
                        }
                        break;
                    case 2:
                        // C:\\Bases\\ILI\\IliParser.g:291:8: ( ws )? name
                        int alt39 = 2;
                        int LA39_0 = input.LA(1);
                        if ((((LA39_0 >= NEWLINE) && (LA39_0 <= WHITESPACE)) || (LA39_0 == EXCLAMATION)) || (LA39_0 == SLASH))
                        {
                            alt39 = 1;
                        }
                        switch (alt39)
                        {
                            case 1:
                                // C:\\Bases\\ILI\\IliParser.g:291:7: ws
                                this.PushFollow(FOLLOW_ws_in_wertebereich3600);
                                this.ws();
                                this.state._fsp--;
                                if (this.state.failed)
                                {
                                    return attributeType;
                                }
                                break;
                        }
                        this.PushFollow(FOLLOW_name_in_wertebereich3603);
                        domainname = this.name();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            // A named domain becomes a DomainReference that holds only the name,
                            // and it is passed to Item here. Inline types coming from attributtyp
                            // are returned without an Item call in this method.
                            attributeType = new DomainReference(domainname);
                            this.Item(attributeType);
                        }
                        break;
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return attributeType;
        }

        // $ANTLR end wertebereich
        // $ANTLR start attributtyp
        public AttributeType attributtyp()
        {
            AttributeType newAttribute = null;
            AttributeType basistypAttribute = null;
            AttributeType linientypAttribute = null;
            AttributeType flaechentypAttribute = null;
            try
            {
                int alt41 = 3;
                // dfa73 picks one of three kinds: 1 is basistyp, 2 is linientyp, 3 is flaechentyp.
                // The chosen result is passed through unchanged.
                alt41 = this.dfa73.Predict(this.input);
                switch (alt41)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:292:4: basistyp
                        this.PushFollow(FOLLOW_basistyp_in_attributtyp3625);
                        basistypAttribute = this.basistyp();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return newAttribute;
                        }
                        if (this.state.backtracking == 0)
                        {
                            newAttribute = basistypAttribute;
                        }
                        break;
                    case 2:
                        // C:\\Bases\\ILI\\IliParser.g:293:4: linientyp
                        this.PushFollow(FOLLOW_linientyp_in_attributtyp3637);
                        linientypAttribute = this.linientyp();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return newAttribute;
                        }
                        if (this.state.backtracking == 0)
                        {
                            newAttribute = linientypAttribute;
                        }
                        break;
                    case 3:
                        // C:\\Bases\\ILI\\IliParser.g:294:4: flaechentyp
                        this.PushFollow(FOLLOW_flaechentyp_in_attributtyp3649);
                        flaechentypAttribute = this.flaechentyp();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return newAttribute;
                        }
                        if (this.state.backtracking == 0)
                        {
                            newAttribute = flaechentypAttribute;
                        }
                        break;
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            // The result is null when no alternative completed, whether because of speculation, a
            // recovered error or a prediction outside 1 to 3.
            return newAttribute;
        }

        // $ANTLR end attributtyp
        // $ANTLR start bezAttribut
        public AttributeType bezAttribut()
        {
            AttributeType attribute = null;
            string name = null;
            try
            {
                int alt42 = 2;
                int LA42_0 = input.LA(1);
                if ((((LA42_0 >= NEWLINE) && (LA42_0 <= WHITESPACE)) || (LA42_0 == EXCLAMATION)) || (LA42_0 == SLASH))
                {
                    alt42 = 1;
                }
                switch (alt42)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:297:3: ws
                        this.PushFollow(FOLLOW_ws_in_bezAttribut3671);
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attribute;
                        }
                        break;
                }
                // MINUS and LARGER are matched one after the other with no ws call between them,
                // so the two tokens must be adjacent. Whitespace is accepted before and after the
                // pair.
                this.Match(input, MINUS, FOLLOW_MINUS_in_bezAttribut3674);
                if (this.state.failed)
                {
                    return attribute;
                }
                this.Match(input, LARGER, FOLLOW_LARGER_in_bezAttribut3676);
                if (this.state.failed)
                {
                    return attribute;
                }
                int alt43 = 2;
                int LA43_0 = input.LA(1);
                if ((((LA43_0 >= NEWLINE) && (LA43_0 <= WHITESPACE)) || (LA43_0 == EXCLAMATION)) || (LA43_0 == SLASH))
                {
                    alt43 = 1;
                }
                switch (alt43)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:297:39: ws
                        this.PushFollow(FOLLOW_ws_in_bezAttribut3678);
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attribute;
                        }
                        break;
                }
                this.PushFollow(FOLLOW_name_in_bezAttribut3681);
                name = this.name();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                if (this.state.backtracking == 0)
                {
                    // The target name becomes a TableReference, which is passed to Item. This
                    // method does not look the name up.
                    attribute = new TableReference(name);
                    this.Item(attribute);
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            return attribute;
        }

        // $ANTLR end bezAttribut
        // $ANTLR start basistyp
        public AttributeType basistyp()
        {
            // Keeps one result variable per alternative; only the chosen one is copied into
            // attributeType.
            AttributeType attributeType = null;
            AttributeType koord2Result = null;
            AttributeType koord3Result = null;
            AttributeType laengeResult = null;
            AttributeType flaechenmassResult = null;
            AttributeType winkelResult = null;
            AttributeType bereichResult = null;
            AttributeType textResult = null;
            AttributeType datumResult = null;
            AttributeType horizAlignmentResult = null;
            AttributeType vertAlignmentResult = null;
            try
            {
                int alt44 = 11;
                // dfa76 picks among eleven alternatives, in order 1 to 11: koord2, koord3, laenge,
                // flaechenmass, winkel, bereich, text, datum, aufzaehlung, horizAlignment,
                // vertAlignment.
                alt44 = this.dfa76.Predict(this.input);
                switch (alt44)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:298:4: koord2
                        this.PushFollow(FOLLOW_koord2_in_basistyp3703);
                        koord2Result = this.koord2();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = koord2Result;
                        }
                        break;
                    case 2:
                        // C:\\Bases\\ILI\\IliParser.g:299:4: koord3
                        this.PushFollow(FOLLOW_koord3_in_basistyp3716);
                        koord3Result = this.koord3();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = koord3Result;
                        }
                        break;
                    case 3:
                        // C:\\Bases\\ILI\\IliParser.g:300:4: laenge
                        this.PushFollow(FOLLOW_laenge_in_basistyp3728);
                        laengeResult = this.laenge();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = laengeResult;
                        }
                        break;
                    case 4:
                        // C:\\Bases\\ILI\\IliParser.g:301:4: flaechenmass
                        this.PushFollow(FOLLOW_flaechenmass_in_basistyp3740);
                        flaechenmassResult = this.flaechenmass();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = flaechenmassResult;
                        }
                        break;
                    case 5:
                        // C:\\Bases\\ILI\\IliParser.g:302:4: winkel
                        this.PushFollow(FOLLOW_winkel_in_basistyp3752);
                        winkelResult = this.winkel();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = winkelResult;
                        }
                        break;
                    case 6:
                        // C:\\Bases\\ILI\\IliParser.g:303:4: bereich
                        this.PushFollow(FOLLOW_bereich_in_basistyp3764);
                        bereichResult = this.bereich();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = bereichResult;
                        }
                        break;
                    case 7:
                        // C:\\Bases\\ILI\\IliParser.g:304:4: text
                        this.PushFollow(FOLLOW_text_in_basistyp3776);
                        textResult = this.text();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = textResult;
                        }
                        break;
                    case 8:
                        // C:\\Bases\\ILI\\IliParser.g:305:4: datum
                        this.PushFollow(FOLLOW_datum_in_basistyp3789);
                        datumResult = this.datum();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = datumResult;
                        }
                        break;
                    case 9:
                        // C:\\Bases\\ILI\\IliParser.g:306:4: aufzaehlung
                        if (this.state.backtracking == 0)
                        {
                            // The aufzaehlung case is the only one whose object exists before its
                            // rule runs. An empty Enumeration is created and passed to Item, then
                            // aufzaehlung fills it, and any value it returns is not used. While
                            // speculating, attributeType is null, so aufzaehlung receives null.
                            attributeType = new Enumeration();
                            this.Item(attributeType);
                        }
                        this.PushFollow(FOLLOW_aufzaehlung_in_basistyp3813);
                        this.aufzaehlung((Enumeration)attributeType);
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        break;
                    case 10:
                        // C:\\Bases\\ILI\\IliParser.g:307:4: horizAlignment
                        this.PushFollow(FOLLOW_horizAlignment_in_basistyp3820);
                        horizAlignmentResult = this.horizAlignment();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = horizAlignmentResult;
                        }
                        break;
                    case 11:
                        // C:\\Bases\\ILI\\IliParser.g:308:4: vertAlignment
                        this.PushFollow(FOLLOW_vertAlignment_in_basistyp3832);
                        vertAlignmentResult = this.vertAlignment();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attributeType;
                        }
                        if (this.state.backtracking == 0)
                        {
                            attributeType = vertAlignmentResult;
                        }
                        break;
                }
                if (this.state.backtracking == 0)
                {
                    // Item is called on the final result for every alternative. The result can be
                    // null when the chosen rule recovered from an error, and for the aufzaehlung
                    // case this is the second Item call on the same Enumeration.
                    this.Item(attributeType);
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            // Returns null after a speculative failure or a recovered error; otherwise it returns
            // the single object made by the chosen alternative.
            return attributeType;
        }

        // $ANTLR end basistyp
        // $ANTLR start koord2
        public AttributeType koord2()
        {
            AttributeType attribute = null;
            // The defaults of 0 never reach a result: on any failure the method returns null
            // before Coord2D is built.
            double xMin = 0;
            double yMin = 0;
            double xMax = 0;
            double yMax = 0;
            try
            {
                int alt45 = 2;
                int LA45_0 = input.LA(1);
                if ((((LA45_0 >= NEWLINE) && (LA45_0 <= WHITESPACE)) || (LA45_0 == EXCLAMATION)) || (LA45_0 == SLASH))
                {
                    alt45 = 1;
                }
                switch (alt45)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:311:3: ws
                        this.PushFollow(FOLLOW_ws_in_koord23865);
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attribute;
                        }
                        break;
                }
                // k_COORD2 must be followed by a required ws, and each of the four numbers is
                // separated from the next by a required ws. Only the ws before the keyword is
                // optional.
                this.PushFollow(FOLLOW_k_COORD2_in_koord23868);
                this.k_COORD2();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord23871);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord23875);
                // The numbers are read in the order xMin, yMin, xMax, yMax, as pairs of a minimum
                // corner and a maximum corner.
                xMin = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord23877);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord23881);
                yMin = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord23884);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord23888);
                xMax = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord23890);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord23894);
                yMax = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                if (this.state.backtracking == 0)
                {
                    // The constructor takes the values grouped by axis: xMin, xMax, yMin, yMax.
                    // Example: k_COORD2 followed by 1 2 3 4 gives xMin 1, yMin 2, xMax 3, yMax 4,
                    // and so Coord2D(1, 3, 2, 4). No check that a minimum does not exceed its
                    // maximum is made here, and Item is left to basistyp.
                    attribute = new Coord2D(xMin, xMax, yMin, yMax);
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            // The result is null if any keyword, ws or number failed; a partially read coordinate
            // range never produces an object.
            return attribute;
        }

        // $ANTLR end koord2
        // $ANTLR start koord3
        public AttributeType koord3()
        {
            AttributeType attribute = null;
            double xMin = 0;
            double yMin = 0;
            double zMin = 0;
            double xMax = 0;
            double yMax = 0;
            // As in koord2, these defaults are only placeholders until all six numbers have been
            // read.
            double zMax = 0;
            try
            {
                int alt46 = 2;
                int LA46_0 = input.LA(1);
                if ((((LA46_0 >= NEWLINE) && (LA46_0 <= WHITESPACE)) || (LA46_0 == EXCLAMATION)) || (LA46_0 == SLASH))
                {
                    alt46 = 1;
                }
                switch (alt46)
                {
                    case 1:
                        // C:\\Bases\\ILI\\IliParser.g:315:3: ws
                        this.PushFollow(FOLLOW_ws_in_koord33913);
                        this.ws();
                        this.state._fsp--;
                        if (this.state.failed)
                        {
                            return attribute;
                        }
                        break;
                }
                // k_COORD3 is followed by six numbers, each preceded by a required ws.
                this.PushFollow(FOLLOW_k_COORD3_in_koord33916);
                this.k_COORD3();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord33919);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord33923);
                // Input order is xMin, yMin, zMin, xMax, yMax, zMax: all three minima first, then
                // the three maxima.
                xMin = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord33925);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord33929);
                yMin = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord33932);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord33936);
                zMin = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord33938);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord33942);
                xMax = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord33945);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord33949);
                yMax = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_ws_in_koord33951);
                this.ws();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                this.PushFollow(FOLLOW_decNumber_in_koord33955);
                zMax = this.decNumber();
                this.state._fsp--;
                if (this.state.failed)
                {
                    return attribute;
                }
                if (this.state.backtracking == 0)
                {
                    // The constructor groups the values by axis. Example: k_COORD3 followed by 1 2
                    // 3 4 5 6 gives Coord3D(1, 4, 2, 5, 3, 6). As in koord2, the ranges are not
                    // checked here and Item is called by basistyp.
                    attribute = new Coord3D(xMin, xMax, yMin, yMax, zMin, zMax);
                }
            }
            catch (RecognitionException re)
            {
                this.ReportError(re);
                this.Recover(input, re);
            }
            // The result is null on speculative failure or after a recovered error, which basistyp
            // then passes on unchanged.
            return attribute;
        }

        // $ANTLR end koord3
    }
}
