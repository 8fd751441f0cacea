/*
 * Builds a map from feature class types to symbol XML on every lookup and returns the entry for
 * the requested type. The types come from four SymbolTypes lists: points, lines, surfaces and
 * labels. Every type in a list gets the same default symbol: a filled circle, a solid line, a
 * filled and outlined area, or a text label. Each builder returns a fixed verbatim SymbolInstance
 * literal that pairs a symbol definition with parameter overrides naming that definition. Nothing
 * is cached, and an unmapped type yields an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.TbDisplayTools.Symbols {
    /// <summary>
    /// The class holds no fields, so all state lives in locals of each call, and the builders can
    /// be called directly without going through the map.
    /// </summary>
    public static class FdoSymbolLibrary {

        /// <summary>
        /// Looks the type up in a freshly built map and returns its XML, or string.Empty when the
        /// type is in none of the four lists, so callers must test for an empty result to tell that
        /// no default symbol applies.
        /// </summary>
        internal static string GetSymbol(FeatureClassType fcType){
            // The map is rebuilt on every call, so its cost grows with the size of the four lists.
            // Any change to what SymbolTypes returns shows up at the next call.
            Dictionary<FeatureClassType, string> dict = GetXmlString();

            // This guard keeps the indexer from throwing KeyNotFoundException for a type that none
            // of the four lists contains.
            if(dict.ContainsKey(fcType)){
                return dict[fcType];    
            } else return string.Empty;
        }


        /// <summary>
        /// Fills the map in four passes, in the order points, lines, surfaces, labels. The lists
        /// must be free of duplicates and must not share types, because Dictionary.Add throws
        /// ArgumentException on a repeated key, and that exception would escape through GetSymbol.
        /// </summary>
        private static Dictionary<FeatureClassType, string> GetXmlString() {
            Dictionary<FeatureClassType, string> dict =
                new Dictionary<FeatureClassType, string>();

            // ToList materialises each sequence so that List.ForEach can be used. The builder runs
            // once per type and returns the same literal text each time.
            SymbolTypes.GetPoints().ToList()
                .ForEach(type => dict.Add(type ,Point_Default_SymbolInstance()));
            // Types from the line list get the single-stroke line symbol.
            SymbolTypes.GetLines().ToList()
                .ForEach(type => dict.Add(type, Line_Default_SimpleSymbol()));
            // Surface types get the compound area symbol, which carries its own outline, rather
            // than the line symbol.
            SymbolTypes.GetSurfaces().ToList()
                .ForEach(type => dict.Add(type, Area_Default_SymbolInstance()));
            // Label types get the text symbol. For example, if a type were returned by both
            // GetPoints and GetLabels, the first Add would succeed and this pass would throw for
            // it.
            SymbolTypes.GetLabels().ToList()
                .ForEach(type => dict.Add(type, Label_Default_SimpleSymbol()));


            // The returned map contains exactly the types from the four lists and no others.
            return dict;
        }

        /// <summary>
        /// Point symbol: a circle of radius 1 drawn as two half arcs, scaled by the overrides to
        /// 2.5 in X and Y, so its diameter is 2 × 2.5 = 5 symbol units. Both COLOR and LINECOLOR
        /// are overridden with the same value, so fill and outline share one colour. The path binds
        /// %COLOR% to both FillColor and LineColor, so LINECOLOR is defined and overridden but no
        /// element reads it. Every override must name NORLAVAN_POINT_DEFAULT exactly, because
        /// overrides are matched to their symbol by that name.
        /// </summary>
        public static string Point_Default_SymbolInstance() {
            // Because the literal is verbatim, its tab indentation and line breaks are part of the
            // returned text. The &amp; entities in the display names decode to a single ampersand
            // when the XML is parsed. The rotation and line-weight overrides of 0.0 equal their
            // defaults, so only colour and scale differ from the definition.
            string xmlstring = @"<SymbolInstance>
	<SimpleSymbolDefinition>
		<Name>NORLAVAN_POINT_DEFAULT</Name>
		<Description>BELDERIX Default Point Symbol</Description>
		<Graphics>
			<Path>
				<Geometry>M -1,0 A 1,1 0 1 1 1,0 A 1,1 0 1 1 -1,0</Geometry>
				<ScaleX>%StyleEditorGenerated_ScaleX_0%</ScaleX>
				<ScaleY>%StyleEditorGenerated_ScaleY_0%</ScaleY>
				<FillColor>%COLOR%</FillColor>
				<LineColor>%COLOR%</LineColor>
				<LineWeight>%LINEWEIGHT%</LineWeight>
			</Path>
		</Graphics>
		<PointUsage>
			<Angle>%ROTATION%</Angle>
		</PointUsage>
		<ParameterDefinition>
			<Parameter>
				<Identifier>COLOR</Identifier>
				<DefaultValue>0xffffffff</DefaultValue>
				<DisplayName>&amp;Fill Color</DisplayName>
				<Description>Fill Color</Description>
				<DataType>FillColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>LINECOLOR</Identifier>
				<DefaultValue>0xff000000</DefaultValue>
				<DisplayName>Line &amp;Color</DisplayName>
				<Description>Line Color</Description>
				<DataType>LineColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>LINEWEIGHT</Identifier>
				<DefaultValue>0.0</DefaultValue>
				<DisplayName>Line &amp;Thickness</DisplayName>
				<Description>Line Thickness</Description>
				<DataType>LineWeight</DataType>
			</Parameter>
			<Parameter>
				<Identifier>ROTATION</Identifier>
				<DefaultValue>0.0</DefaultValue>
				<DisplayName>&amp;Rotation</DisplayName>
				<Description>Rotation</Description>
				<DataType>Angle</DataType>
			</Parameter>
			<Parameter>
				<Identifier>StyleEditorGenerated_ScaleX_0</Identifier>
				<DefaultValue>1.0</DefaultValue>
				<DisplayName>Path ScaleX</DisplayName>
				<Description>Path ScaleX</Description>
				<DataType>Real</DataType>
			</Parameter>
			<Parameter>
				<Identifier>StyleEditorGenerated_ScaleY_0</Identifier>
				<DefaultValue>1.0</DefaultValue>
				<DisplayName>Path ScaleY</DisplayName>
				<Description>Path ScaleY</Description>
				<DataType>Real</DataType>
			</Parameter>
		</ParameterDefinition>
	</SimpleSymbolDefinition>
	<ParameterOverrides>
		<Override>
			<SymbolName>NORLAVAN_POINT_DEFAULT</SymbolName>
			<ParameterIdentifier>COLOR</ParameterIdentifier>
			<ParameterValue>0xff46bab9</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_POINT_DEFAULT</SymbolName>
			<ParameterIdentifier>LINECOLOR</ParameterIdentifier>
			<ParameterValue>0xff46bab9</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_POINT_DEFAULT</SymbolName>
			<ParameterIdentifier>LINEWEIGHT</ParameterIdentifier>
			<ParameterValue>0.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_POINT_DEFAULT</SymbolName>
			<ParameterIdentifier>ROTATION</ParameterIdentifier>
			<ParameterValue>0.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_POINT_DEFAULT</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_ScaleX_0</ParameterIdentifier>
			<ParameterValue>2.5</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_POINT_DEFAULT</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_ScaleY_0</ParameterIdentifier>
			<ParameterValue>2.5</ParameterValue>
		</Override>
	</ParameterOverrides>
	<AddToExclusionRegion>true</AddToExclusionRegion>
	<UsageContext>Point</UsageContext>
	<GeometryContext>Point</GeometryContext>
</SymbolInstance>";

            // The %…% placeholders are returned as written; nothing in this class substitutes
            // them.
            return xmlstring;
        }

        /// <summary>
        /// Returns a line symbol made of one horizontal stroke from 0,0 to 4,0, with a line weight
        /// that does not scale. Its four overrides repeat the definition defaults exactly: COLOR
        /// ff46bab9, LINEWEIGHT 2.0, LINECAP 'None' and LINEJOIN 'Round'. Changing only a default
        /// therefore has no effect where the override applies, so both places must be edited
        /// together.
        /// </summary>
        public static string Line_Default_SimpleSymbol() {
            // Repeat is 1.0 while the stroke is 4.0 long, unlike the area outline, where both
            // values are 4.0. The colours here are written without the 0x prefix that the point
            // and area literals use. The symbol is tied to LineString geometry and, unlike the
            // point symbol, has no UsageContext element.
            string xmlstring = @"<SymbolInstance>
	<SimpleSymbolDefinition>
		<Name>NORLAVAN_LINE_DEFAULT</Name>
		<Description>BELDERIX Default Line Symbol</Description>
		<Graphics>
			<Path>
				<Geometry>M0.0,0.0h4.0</Geometry>
				<LineColor>%COLOR%</LineColor>
				<LineWeight>%LINEWEIGHT%</LineWeight>
				<LineWeightScalable>false</LineWeightScalable>
				<LineCap>%LINECAP%</LineCap>
				<LineJoin>%LINEJOIN%</LineJoin>
			</Path>
		</Graphics>
		<LineUsage>
			<Repeat>1.0</Repeat>
		</LineUsage>
		<ParameterDefinition>
			<Parameter>
				<Identifier>COLOR</Identifier>
				<DefaultValue>ff46bab9</DefaultValue>
				<DataType>LineColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>LINEWEIGHT</Identifier>
				<DefaultValue>2.0</DefaultValue>
				<DataType>LineWeight</DataType>
			</Parameter>
			<Parameter>
				<Identifier>LINECAP</Identifier>
				<DefaultValue>'None'</DefaultValue>
			</Parameter>
			<Parameter>
				<Identifier>LINEJOIN</Identifier>
				<DefaultValue>'Round'</DefaultValue>
			</Parameter>
		</ParameterDefinition>
	</SimpleSymbolDefinition>
	<ParameterOverrides>
		<Override>
			<SymbolName>NORLAVAN_LINE_DEFAULT</SymbolName>
			<ParameterIdentifier>COLOR</ParameterIdentifier>
			<ParameterValue>ff46bab9</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LINE_DEFAULT</SymbolName>
			<ParameterIdentifier>LINEWEIGHT</ParameterIdentifier>
			<ParameterValue>2.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LINE_DEFAULT</SymbolName>
			<ParameterIdentifier>LINECAP</ParameterIdentifier>
			<ParameterValue>'None'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LINE_DEFAULT</SymbolName>
			<ParameterIdentifier>LINEJOIN</ParameterIdentifier>
			<ParameterValue>'Round'</ParameterValue>
		</Override>
	</ParameterOverrides>
	<GeometryContext>LineString</GeometryContext>
</SymbolInstance>";

            // The literal is returned unchanged, with its own tab indentation and line breaks.
            return xmlstring;
        }

        /// <summary>
        /// Returns a text symbol drawn at a point and sized in mapping units. Its content,
        /// alignment and rotation overrides are expressions over names rather than constants.
        /// CONTENT concatenates PRE, LABEL_TEXT and SUF in that order, and the two alignments take
        /// HORIZONTAL_ALIGNMENT and VERTICAL_ALIGNMENT. The remaining overrides mirror their
        /// defaults, with colour ff46bab9 to match the other symbols.
        /// </summary>
        public static string Label_Default_SimpleSymbol() {
            // The rotation override scales ORIENTATION by 9/10 and subtracts the result from 90.
            // ORIENTATION 100 gives 100 * 9 / 10 = 90, so the angle is 0. ORIENTATION 0 gives 90,
            // and ORIENTATION 200 gives 90 - 180 = -90. Values such as 'Arial' and 'MTEXT' are
            // written in single quotes, while CONTENT, the alignments and ROTATION hold bare names
            // and arithmetic. FONTHEIGHT 4520.000 applies together with the SizeContext of
            // MappingUnits set near the end of the literal. GHOSTCOLOR, FRAMELINECOLOR and
            // FRAMEFILLCOLOR are defined and overridden with empty elements.
            string xmlstring = @"<SymbolInstance>
	<SimpleSymbolDefinition>
		<Name>NORLAVAN_LABEL_DEFAULT</Name>
		<Description>BELDERIX Default Text Symbol</Description>
		<Graphics>
			<Text>
				<Content>%CONTENT%</Content>
				<FontName>%FONTNAME%</FontName>
				<Bold>%BOLD%</Bold>
				<Italic>%ITALIC%</Italic>
				<Underlined>%UNDERLINED%</Underlined>
				<Overlined>%OVERLINED%</Overlined>
				<Height>%FONTHEIGHT%</Height>
				<HorizontalAlignment>%HORIZONTALALIGNMENT%</HorizontalAlignment>
				<VerticalAlignment>%VERTICALALIGNMENT%</VerticalAlignment>
				<Justification>%JUSTIFICATION%</Justification>
				<LineSpacing>%LINESPACING%</LineSpacing>
				<TextColor>%COLOR%</TextColor>
				<GhostColor>%GHOSTCOLOR%</GhostColor>
				<Frame>
					<LineColor>%FRAMELINECOLOR%</LineColor>
					<FillColor>%FRAMEFILLCOLOR%</FillColor>
				</Frame>
				<Markup>%MARKUP%</Markup>
			</Text>
		</Graphics>
		<PointUsage>
			<Angle>%ROTATION%</Angle>
		</PointUsage>
		<ParameterDefinition>
			<Parameter>
				<Identifier>MARKUP</Identifier>
				<DefaultValue>'MTEXT'</DefaultValue>
				<DataType>Markup</DataType>
			</Parameter>
			<Parameter>
				<Identifier>CONTENT</Identifier>
				<DefaultValue>'label'</DefaultValue>
				<DataType>Content</DataType>
			</Parameter>
			<Parameter>
				<Identifier>FONTNAME</Identifier>
				<DefaultValue>'Arial'</DefaultValue>
				<DataType>FontName</DataType>
			</Parameter>
			<Parameter>
				<Identifier>FONTHEIGHT</Identifier>
				<DefaultValue>4520.000</DefaultValue>
				<DataType>FontHeight</DataType>
			</Parameter>
			<Parameter>
				<Identifier>BOLD</Identifier>
				<DefaultValue>false</DefaultValue>
				<DataType>Bold</DataType>
			</Parameter>
			<Parameter>
				<Identifier>ITALIC</Identifier>
				<DefaultValue>false</DefaultValue>
				<DataType>Italic</DataType>
			</Parameter>
			<Parameter>
				<Identifier>UNDERLINED</Identifier>
				<DefaultValue>false</DefaultValue>
				<DataType>Underlined</DataType>
			</Parameter>
			<Parameter>
				<Identifier>OVERLINED</Identifier>
				<DefaultValue>false</DefaultValue>
				<DataType>Overlined</DataType>
			</Parameter>
			<Parameter>
				<Identifier>JUSTIFICATION</Identifier>
				<DefaultValue>'FromAlignment'</DefaultValue>
				<DataType>Justification</DataType>
			</Parameter>
			<Parameter>
				<Identifier>LINESPACING</Identifier>
				<DefaultValue>1.05</DefaultValue>
				<DataType>LineSpacing</DataType>
			</Parameter>
			<Parameter>
				<Identifier>GHOSTCOLOR</Identifier>
				<DefaultValue/>
				<DataType>GhostColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>FRAMELINECOLOR</Identifier>
				<DefaultValue/>
				<DataType>FrameLineColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>FRAMEFILLCOLOR</Identifier>
				<DefaultValue/>
				<DataType>FrameFillColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>COLOR</Identifier>
				<DefaultValue>ff46bab9</DefaultValue>
				<DataType>TextColor</DataType>
			</Parameter>
			<Parameter>
				<Identifier>HORIZONTALALIGNMENT</Identifier>
				<DefaultValue>'Center'</DefaultValue>
				<DataType>HorizontalAlignment</DataType>
			</Parameter>
			<Parameter>
				<Identifier>VERTICALALIGNMENT</Identifier>
				<DefaultValue>'Halfline'</DefaultValue>
				<DataType>VerticalAlignment</DataType>
			</Parameter>
			<Parameter>
				<Identifier>ROTATION</Identifier>
				<DefaultValue>0.0</DefaultValue>
				<DataType>Angle</DataType>
			</Parameter>
		</ParameterDefinition>
	</SimpleSymbolDefinition>
	<ParameterOverrides>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>MARKUP</ParameterIdentifier>
			<ParameterValue>'MTEXT'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>CONTENT</ParameterIdentifier>
			<ParameterValue>Concat(Concat(PRE,LABEL_TEXT),SUF)</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>FONTNAME</ParameterIdentifier>
			<ParameterValue>'Arial'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>FONTHEIGHT</ParameterIdentifier>
			<ParameterValue>4520.000</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>BOLD</ParameterIdentifier>
			<ParameterValue>false</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>ITALIC</ParameterIdentifier>
			<ParameterValue>false</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>UNDERLINED</ParameterIdentifier>
			<ParameterValue>false</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>OVERLINED</ParameterIdentifier>
			<ParameterValue>false</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>JUSTIFICATION</ParameterIdentifier>
			<ParameterValue>'FromAlignment'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>LINESPACING</ParameterIdentifier>
			<ParameterValue>1.05</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>GHOSTCOLOR</ParameterIdentifier>
			<ParameterValue/>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>FRAMELINECOLOR</ParameterIdentifier>
			<ParameterValue/>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>FRAMEFILLCOLOR</ParameterIdentifier>
			<ParameterValue/>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>COLOR</ParameterIdentifier>
			<ParameterValue>ff46bab9</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>HORIZONTALALIGNMENT</ParameterIdentifier>
			<ParameterValue>HORIZONTAL_ALIGNMENT</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>VERTICALALIGNMENT</ParameterIdentifier>
			<ParameterValue>VERTICAL_ALIGNMENT</ParameterValue>
		</Override>
		<Override>
			<SymbolName>NORLAVAN_LABEL_DEFAULT</SymbolName>
			<ParameterIdentifier>ROTATION</ParameterIdentifier>
			<ParameterValue>(90 - (ORIENTATION * 9 / 10))</ParameterValue>
		</Override>
	</ParameterOverrides>
	<SizeContext>MappingUnits</SizeContext>
	<AddToExclusionRegion>true</AddToExclusionRegion>
	<GeometryContext>Point</GeometryContext>
</SymbolInstance>";

            // The label XML is returned as written, with its override expressions left unevaluated
            // in the text.
            return xmlstring;
        }

        /// <summary>
        /// Returns a compound symbol for Polygon geometry built from two simple symbols. Symbol_1
        /// is a 4-unit stroke repeated every 4.0 units along the outline, so copies start at 0, 4,
        /// 8 and so on and meet end to end. Symbol_2 is a 100 × 100 filled square repeated every
        /// 100 units in X and Y, so the tiles abut without gaps. Both sub-symbols define a
        /// parameter named COLOR, so each override's SymbolName is what routes it to the right
        /// sub-symbol. Renaming Symbol_1 or Symbol_2 therefore requires renaming every override
        /// that targets it.
        /// </summary>
        public static string Area_Default_SymbolInstance() {
            // Both COLOR overrides set 0xff46bab9, replacing the defaults ff000000 and 0xffbfbfbf,
            // so outline and fill share one colour. The scale, cap and join overrides equal their
            // defaults. As an example of the tiling, a polygon 250 units wide is covered by fill
            // tiles starting at X = 0, 100 and 200. Unlike the other three literals, this one ends
            // with a line break after the closing SymbolInstance tag.
            string xmlstring = @"<SymbolInstance>
	<CompoundSymbolDefinition>
		<Name>NORLAVAN_AREA_DEFAULT</Name>
		<SimpleSymbol>
			<SimpleSymbolDefinition>
				<Name>Symbol_1</Name>
				<Description>SOLID</Description>
				<Graphics>
					<Path>
						<Geometry>M 0.0,0.0 h 4.0</Geometry>
						<ScaleX>%StyleEditorGenerated_ScaleX_0%</ScaleX>
						<ScaleY>%StyleEditorGenerated_ScaleY_0%</ScaleY>
						<LineColor>%COLOR%</LineColor>
						<LineWeight>%LINEWEIGHT%</LineWeight>
						<LineWeightScalable>false</LineWeightScalable>
						<LineCap>%StyleEditorGenerated_LineCap_0%</LineCap>
						<LineJoin>%StyleEditorGenerated_LineJoin_0%</LineJoin>
					</Path>
				</Graphics>
				<LineUsage>
					<Repeat>4.0</Repeat>
				</LineUsage>
				<ParameterDefinition>
					<Parameter>
						<Identifier>COLOR</Identifier>
						<DefaultValue>ff000000</DefaultValue>
						<DataType>LineColor</DataType>
					</Parameter>
					<Parameter>
						<Identifier>LINEWEIGHT</Identifier>
						<DefaultValue>0.0</DefaultValue>
						<DataType>LineWeight</DataType>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_ScaleX_0</Identifier>
						<DefaultValue>1.0</DefaultValue>
						<DataType>Real</DataType>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_ScaleY_0</Identifier>
						<DefaultValue>1.0</DefaultValue>
						<DataType>Real</DataType>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_LineCap_0</Identifier>
						<DefaultValue>'Round'</DefaultValue>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_LineJoin_0</Identifier>
						<DefaultValue>'Round'</DefaultValue>
					</Parameter>
				</ParameterDefinition>
			</SimpleSymbolDefinition>
		</SimpleSymbol>
		<SimpleSymbol>
			<SimpleSymbolDefinition>
				<Name>Symbol_2</Name>
				<Description>BELDERIX Default Area Symbol</Description>
				<Graphics>
					<Path>
						<Geometry>M 0.0,0.0 h 100.0 v 100.0 h -100.0 z</Geometry>
						<ScaleX>%StyleEditorGenerated_ScaleX_0%</ScaleX>
						<ScaleY>%StyleEditorGenerated_ScaleY_0%</ScaleY>
						<FillColor>%COLOR%</FillColor>
						<LineCap>%StyleEditorGenerated_LineCap_0%</LineCap>
						<LineJoin>%StyleEditorGenerated_LineJoin_0%</LineJoin>
					</Path>
				</Graphics>
				<AreaUsage>
					<RepeatX>100.0</RepeatX>
					<RepeatY>100.0</RepeatY>
				</AreaUsage>
				<ParameterDefinition>
					<Parameter>
						<Identifier>COLOR</Identifier>
						<DefaultValue>0xffbfbfbf</DefaultValue>
						<DataType>FillColor</DataType>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_ScaleX_0</Identifier>
						<DefaultValue>1.0</DefaultValue>
						<DataType>Real</DataType>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_ScaleY_0</Identifier>
						<DefaultValue>1.0</DefaultValue>
						<DataType>Real</DataType>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_LineCap_0</Identifier>
						<DefaultValue>'Round'</DefaultValue>
					</Parameter>
					<Parameter>
						<Identifier>StyleEditorGenerated_LineJoin_0</Identifier>
						<DefaultValue>'Round'</DefaultValue>
					</Parameter>
				</ParameterDefinition>
			</SimpleSymbolDefinition>
		</SimpleSymbol>
	</CompoundSymbolDefinition>
	<ParameterOverrides>
		<Override>
			<SymbolName>Symbol_1</SymbolName>
			<ParameterIdentifier>COLOR</ParameterIdentifier>
			<ParameterValue>0xff46bab9</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_1</SymbolName>
			<ParameterIdentifier>LINEWEIGHT</ParameterIdentifier>
			<ParameterValue>0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_1</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_ScaleX_0</ParameterIdentifier>
			<ParameterValue>1.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_1</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_ScaleY_0</ParameterIdentifier>
			<ParameterValue>1.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_1</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_LineCap_0</ParameterIdentifier>
			<ParameterValue>'Round'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_1</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_LineJoin_0</ParameterIdentifier>
			<ParameterValue>'Round'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_2</SymbolName>
			<ParameterIdentifier>COLOR</ParameterIdentifier>
			<ParameterValue>0xff46bab9</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_2</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_ScaleX_0</ParameterIdentifier>
			<ParameterValue>1.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_2</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_ScaleY_0</ParameterIdentifier>
			<ParameterValue>1.0</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_2</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_LineCap_0</ParameterIdentifier>
			<ParameterValue>'Round'</ParameterValue>
		</Override>
		<Override>
			<SymbolName>Symbol_2</SymbolName>
			<ParameterIdentifier>StyleEditorGenerated_LineJoin_0</ParameterIdentifier>
			<ParameterValue>'Round'</ParameterValue>
		</Override>
	</ParameterOverrides>
	<GeometryContext>Polygon</GeometryContext>
</SymbolInstance>
";

            // The returned text keeps that trailing line break, so callers that compare or
            // concatenate the XML receive one more character than the closing tag.
            return xmlstring;
        }
    }
}
