namespace BELDERIX.IM.CH.Wastewater.DataModel {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class DBResources {

        internal static string fcWW_WA_SHORE
        {
            get
            {
                return ResourceManager.GetString("fcWW_WA_SHORE", resourceCulture);
            }
        }

        internal static string fcWW_WA_STREAM
        {
            get
            {
                return ResourceManager.GetString("fcWW_WA_STREAM", resourceCulture);
            }
        }

        internal static string fcWW_WA_STREAM_TBL
        {
            get
            {
                return ResourceManager.GetString("fcWW_WA_STREAM_TBL", resourceCulture);
            }
        }

        internal static string fcWW_WA_WS_HIERARCHY
        {
            get
            {
                return ResourceManager.GetString("fcWW_WA_WS_HIERARCHY", resourceCulture);
            }
        }

        internal static string fcWW_WA_WS_SECTOR
        {
            get
            {
                return ResourceManager.GetString("fcWW_WA_WS_SECTOR", resourceCulture);
            }
        }

        internal static string fcWW_WA_WS_SECTOR_TBL
        {
            get
            {
                return ResourceManager.GetString("fcWW_WA_WS_SECTOR_TBL", resourceCulture);
            }
        }

        internal static string lblDef2000Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2000Name", resourceCulture);
            }
        }

        internal static string lblDef2001Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2001Name", resourceCulture);
            }
        }

        internal static string lblDef2002Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2002Name", resourceCulture);
            }
        }

        internal static string lblDef2003Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2003Name", resourceCulture);
            }
        }

        internal static string lblDef2010Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2010Name", resourceCulture);
            }
        }

        internal static string lblDef2011Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2011Name", resourceCulture);
            }
        }

        internal static string lblDef2012Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2012Name", resourceCulture);
            }
        }

        internal static string lblDef2020Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2020Name", resourceCulture);
            }
        }

        internal static string lblDef2021Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2021Name", resourceCulture);
            }
        }

        internal static string lblDef2022Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2022Name", resourceCulture);
            }
        }

        internal static string lblDef2023Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2023Name", resourceCulture);
            }
        }

        internal static string lblDef2030Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2030Name", resourceCulture);
            }
        }

        internal static string lblDef2040Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2040Name", resourceCulture);
            }
        }

        internal static string lblDef2050Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2050Name", resourceCulture);
            }
        }

        internal static string lblDef2051Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2051Name", resourceCulture);
            }
        }

        internal static string lblDef2052Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2052Name", resourceCulture);
            }
        }

        internal static string lblDef2053Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2053Name", resourceCulture);
            }
        }

        internal static string lblDef2100Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2100Name", resourceCulture);
            }
        }

        internal static string lblDef2101Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2101Name", resourceCulture);
            }
        }

        internal static string lblDef2102Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2102Name", resourceCulture);
            }
        }

        internal static string lblDef2103Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2103Name", resourceCulture);
            }
        }

        internal static string lblDef2110Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2110Name", resourceCulture);
            }
        }

        internal static string lblDef2111Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2111Name", resourceCulture);
            }
        }

        internal static string lblDef2112Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2112Name", resourceCulture);
            }
        }

        internal static string lblDef2113Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2113Name", resourceCulture);
            }
        }

        internal static string lblDef2120Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2120Name", resourceCulture);
            }
        }

        internal static string lblDef2121Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2121Name", resourceCulture);
            }
        }

        internal static string lblDef2122Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2122Name", resourceCulture);
            }
        }

        internal static string lblDef2123Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2123Name", resourceCulture);
            }
        }

        internal static string lblDef2130Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2130Name", resourceCulture);
            }
        }

        internal static string lblDef2131Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2131Name", resourceCulture);
            }
        }

        internal static string lblDef2132Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2132Name", resourceCulture);
            }
        }

        internal static string lblDef2133Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2133Name", resourceCulture);
            }
        }

        internal static string lblDef2200Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2200Name", resourceCulture);
            }
        }

        internal static string lblDef2201Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2201Name", resourceCulture);
            }
        }

        internal static string lblDef2210Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2210Name", resourceCulture);
            }
        }

        internal static string lblDef2211Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2211Name", resourceCulture);
            }
        }

        internal static string lblDef2212Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2212Name", resourceCulture);
            }
        }

        internal static string lblDef2213Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2213Name", resourceCulture);
            }
        }

        internal static string lblDef2220Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2220Name", resourceCulture);
            }
        }

        internal static string lblDef2221Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2221Name", resourceCulture);
            }
        }

        internal static string lblDef2222Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2222Name", resourceCulture);
            }
        }

        internal static string lblDef2223Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2223Name", resourceCulture);
            }
        }

        internal static string lblDef2224Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2224Name", resourceCulture);
            }
        }

        internal static string lblDef2230Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2230Name", resourceCulture);
            }
        }

        internal static string lblDef2231Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2231Name", resourceCulture);
            }
        }

        internal static string lblDef2232Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2232Name", resourceCulture);
            }
        }

        internal static string lblDef2233Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2233Name", resourceCulture);
            }
        }

        internal static string lblDef2300Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2300Name", resourceCulture);
            }
        }

        internal static string lblDef2301Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2301Name", resourceCulture);
            }
        }

        internal static string lblDef2302Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2302Name", resourceCulture);
            }
        }

        internal static string lblDef2303Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2303Name", resourceCulture);
            }
        }

        internal static string lblDef2400Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2400Name", resourceCulture);
            }
        }

        internal static string lblDef2401Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2401Name", resourceCulture);
            }
        }

        internal static string lblDef2402Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2402Name", resourceCulture);
            }
        }

        internal static string lblDef2403Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2403Name", resourceCulture);
            }
        }

        internal static string lblDef2410Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2410Name", resourceCulture);
            }
        }

        internal static string lblDef2411Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2411Name", resourceCulture);
            }
        }

        internal static string lblDef2412Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2412Name", resourceCulture);
            }
        }

        internal static string lblDef2413Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2413Name", resourceCulture);
            }
        }

        internal static string lblDef2450Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2450Name", resourceCulture);
            }
        }

        internal static string lblDef2451Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2451Name", resourceCulture);
            }
        }

        internal static string lblDef2453Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2453Name", resourceCulture);
            }
        }

        internal static string lblDef2454Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2454Name", resourceCulture);
            }
        }

        internal static string lblDef2500Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2500Name", resourceCulture);
            }
        }

        internal static string lblDef2501Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2501Name", resourceCulture);
            }
        }

        internal static string lblDef2505Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2505Name", resourceCulture);
            }
        }

        internal static string lblDef2506Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2506Name", resourceCulture);
            }
        }

        internal static string lblDef2510Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2510Name", resourceCulture);
            }
        }

        internal static string lblDef2511Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2511Name", resourceCulture);
            }
        }

        internal static string lblDef2515Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2515Name", resourceCulture);
            }
        }

        internal static string lblDef2516Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2516Name", resourceCulture);
            }
        }

        internal static string lblDef2520Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2520Name", resourceCulture);
            }
        }

        internal static string lblDef2528Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2528Name", resourceCulture);
            }
        }

        internal static string lblDef2530Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2530Name", resourceCulture);
            }
        }

        internal static string lblDef2531Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2531Name", resourceCulture);
            }
        }

        internal static string lblDef2535Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2535Name", resourceCulture);
            }
        }

        internal static string lblDef2545Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2545Name", resourceCulture);
            }
        }

        internal static string lblDef2546Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2546Name", resourceCulture);
            }
        }

        internal static string lblDef2547Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2547Name", resourceCulture);
            }
        }

        internal static string lblDef2600Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2600Name", resourceCulture);
            }
        }

        internal static string lblDef2601Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2601Name", resourceCulture);
            }
        }

        internal static string lblDef2602Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2602Name", resourceCulture);
            }
        }

        internal static string lblDef2603Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2603Name", resourceCulture);
            }
        }

        internal static string lblDef2604Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2604Name", resourceCulture);
            }
        }

        internal static string lblDef2605Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2605Name", resourceCulture);
            }
        }

        internal static string lblDef2606Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2606Name", resourceCulture);
            }
        }

        internal static string lblDef2607Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2607Name", resourceCulture);
            }
        }

        internal static string lblDef2608Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2608Name", resourceCulture);
            }
        }

        internal static string lblDef2609Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2609Name", resourceCulture);
            }
        }

        internal static string lblDef2610Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2610Name", resourceCulture);
            }
        }

        internal static string lblDef2611Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2611Name", resourceCulture);
            }
        }

        internal static string lblDef2620Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2620Name", resourceCulture);
            }
        }

        internal static string lblDef2621Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2621Name", resourceCulture);
            }
        }

        internal static string lblDef2622Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2622Name", resourceCulture);
            }
        }

        internal static string lblDef2623Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2623Name", resourceCulture);
            }
        }

        internal static string lblDef2625Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2625Name", resourceCulture);
            }
        }

        internal static string lblDef2626Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2626Name", resourceCulture);
            }
        }

        internal static string lblDef2627Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2627Name", resourceCulture);
            }
        }

        internal static string lblDef2628Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2628Name", resourceCulture);
            }
        }

        internal static string lblDef2630Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2630Name", resourceCulture);
            }
        }

        internal static string lblDef2631Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2631Name", resourceCulture);
            }
        }

        internal static string lblDef2632Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2632Name", resourceCulture);
            }
        }

        internal static string lblDef2633Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2633Name", resourceCulture);
            }
        }

        internal static string lblDef2640Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2640Name", resourceCulture);
            }
        }

        internal static string lblDef2641Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2641Name", resourceCulture);
            }
        }

        internal static string lblDef2642Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2642Name", resourceCulture);
            }
        }

        internal static string lblDef2643Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2643Name", resourceCulture);
            }
        }

        internal static string lblDef2645Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2645Name", resourceCulture);
            }
        }

        internal static string lblDef2646Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2646Name", resourceCulture);
            }
        }

        internal static string lblDef2647Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2647Name", resourceCulture);
            }
        }

        internal static string lblDef2648Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2648Name", resourceCulture);
            }
        }

        internal static string lblDef2650Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2650Name", resourceCulture);
            }
        }

        internal static string lblDef2651Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2651Name", resourceCulture);
            }
        }

        internal static string lblDef2652Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2652Name", resourceCulture);
            }
        }

        internal static string lblDef2653Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2653Name", resourceCulture);
            }
        }

        internal static string lblDef2654Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2654Name", resourceCulture);
            }
        }

        internal static string lblDef2655Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2655Name", resourceCulture);
            }
        }

        internal static string lblDef2660Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2660Name", resourceCulture);
            }
        }

        internal static string lblDef2661Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2661Name", resourceCulture);
            }
        }

        internal static string lblDef2662Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2662Name", resourceCulture);
            }
        }

        internal static string lblDef2663Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2663Name", resourceCulture);
            }
        }

        internal static string lblDef2664Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2664Name", resourceCulture);
            }
        }

        internal static string lblDef2665Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2665Name", resourceCulture);
            }
        }

        internal static string lblDef2670Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2670Name", resourceCulture);
            }
        }

        internal static string lblDef2671Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2671Name", resourceCulture);
            }
        }

        internal static string lblDef2672Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2672Name", resourceCulture);
            }
        }

        internal static string lblDef2673Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2673Name", resourceCulture);
            }
        }

        internal static string lblDef2674Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2674Name", resourceCulture);
            }
        }

        internal static string lblDef2675Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2675Name", resourceCulture);
            }
        }

        internal static string lblDef2680Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2680Name", resourceCulture);
            }
        }

        internal static string lblDef2681Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2681Name", resourceCulture);
            }
        }

        internal static string lblDef2682Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2682Name", resourceCulture);
            }
        }

        internal static string lblDef2683Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2683Name", resourceCulture);
            }
        }

        internal static string lblDef2684Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2684Name", resourceCulture);
            }
        }

        internal static string lblDef2685Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2685Name", resourceCulture);
            }
        }

        internal static string lblDef2686Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2686Name", resourceCulture);
            }
        }

        internal static string lblDef2687Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2687Name", resourceCulture);
            }
        }

        internal static string lblDef2688Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2688Name", resourceCulture);
            }
        }

        internal static string lblDef2690Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2690Name", resourceCulture);
            }
        }

        internal static string lblDef2691Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2691Name", resourceCulture);
            }
        }

        internal static string lblDef2692Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2692Name", resourceCulture);
            }
        }

        internal static string lblDef2693Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2693Name", resourceCulture);
            }
        }

        internal static string lblDef2694Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2694Name", resourceCulture);
            }
        }

        internal static string lblDef2695Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2695Name", resourceCulture);
            }
        }

        internal static string lblDef2700Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2700Name", resourceCulture);
            }
        }

        internal static string lblDef2701Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2701Name", resourceCulture);
            }
        }

        internal static string lblDef2702Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2702Name", resourceCulture);
            }
        }

        internal static string lblDef2800Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2800Name", resourceCulture);
            }
        }

        internal static string lblDef2801Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2801Name", resourceCulture);
            }
        }

        internal static string lblDef2802Name
        {
            get
            {
                return ResourceManager.GetString("lblDef2802Name", resourceCulture);
            }
        }

        internal static string topicWW_AD_MODEL
        {
            get
            {
                return ResourceManager.GetString("topicWW_AD_MODEL", resourceCulture);
            }
        }

        internal static string topicWW_ADMINISTRATION
        {
            get
            {
                return ResourceManager.GetString("topicWW_ADMINISTRATION", resourceCulture);
            }
        }

        internal static string topicWW_CONNECTOR
        {
            get
            {
                return ResourceManager.GetString("topicWW_CONNECTOR", resourceCulture);
            }
        }

        internal static string topicWW_DISPOSAL
        {
            get
            {
                return ResourceManager.GetString("topicWW_DISPOSAL", resourceCulture);
            }
        }

        internal static string topicWW_DRAIN_AREA
        {
            get
            {
                return ResourceManager.GetString("topicWW_DRAIN_AREA", resourceCulture);
            }
        }

        internal static string topicWW_HAZARD
        {
            get
            {
                return ResourceManager.GetString("topicWW_HAZARD", resourceCulture);
            }
        }

        internal static string topicWW_HYDROLOGY
        {
            get
            {
                return ResourceManager.GetString("topicWW_HYDROLOGY", resourceCulture);
            }
        }

        internal static string topicWW_MAINTENANCE
        {
            get
            {
                return ResourceManager.GetString("topicWW_MAINTENANCE", resourceCulture);
            }
        }

        internal static string topicWW_MEASURING
        {
            get
            {
                return ResourceManager.GetString("topicWW_MEASURING", resourceCulture);
            }
        }

        internal static string topicWW_MISCELLANEOUS
        {
            get
            {
                return ResourceManager.GetString("topicWW_MISCELLANEOUS", resourceCulture);
            }
        }

        internal static string topicWW_PIPE
        {
            get
            {
                return ResourceManager.GetString("topicWW_PIPE", resourceCulture);
            }
        }

        internal static string topicWW_POINT
        {
            get
            {
                return ResourceManager.GetString("topicWW_POINT", resourceCulture);
            }
        }

        internal static string topicWW_SI_EQUIPMENT
        {
            get
            {
                return ResourceManager.GetString("topicWW_SI_EQUIPMENT", resourceCulture);
            }
        }

        internal static string topicWW_SITE
        {
            get
            {
                return ResourceManager.GetString("topicWW_SITE", resourceCulture);
            }
        }

        internal static string topicWW_UTILITY
        {
            get
            {
                return ResourceManager.GetString("topicWW_UTILITY", resourceCulture);
            }
        }

        internal static string topicWW_VIEWS
        {
            get
            {
                return ResourceManager.GetString("topicWW_VIEWS", resourceCulture);
            }
        }

        internal static string topicWW_WA_CONSTRUCTION
        {
            get
            {
                return ResourceManager.GetString("topicWW_WA_CONSTRUCTION", resourceCulture);
            }
        }

        internal static string topicWW_WATERS
        {
            get
            {
                return ResourceManager.GetString("topicWW_WATERS", resourceCulture);
            }
        }

        internal static string topologyWW_CANTONCaption
        {
            get
            {
                return ResourceManager.GetString("topologyWW_CANTONCaption", resourceCulture);
            }
        }

        internal static string topologyWW_LAKECaption
        {
            get
            {
                return ResourceManager.GetString("topologyWW_LAKECaption", resourceCulture);
            }
        }

        internal static string topologyWW_MUNICIPALITYCaption
        {
            get
            {
                return ResourceManager.GetString("topologyWW_MUNICIPALITYCaption", resourceCulture);
            }
        }

        internal static string topologyWW_PLANNING_AREACaption
        {
            get
            {
                return ResourceManager.GetString("topologyWW_PLANNING_AREACaption", resourceCulture);
            }
        }

        internal static string topologyWW_SEEPAGE_AREACaption
        {
            get
            {
                return ResourceManager.GetString("topologyWW_SEEPAGE_AREACaption", resourceCulture);
            }
        }

        internal static string updateVersion1_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion1_0_0", resourceCulture);
            }
        }

        internal static string updateVersion1_0_1
        {
            get
            {
                return ResourceManager.GetString("updateVersion1_0_1", resourceCulture);
            }
        }

        internal static string updateVersion10_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion10_0_0", resourceCulture);
            }
        }

        internal static string updateVersion10_0_5
        {
            get
            {
                return ResourceManager.GetString("updateVersion10_0_5", resourceCulture);
            }
        }

        internal static string updateVersion21_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion21_0_0", resourceCulture);
            }
        }

        internal static string updateVersion21_0_4
        {
            get
            {
                return ResourceManager.GetString("updateVersion21_0_4", resourceCulture);
            }
        }

        internal static string updateVersion22_0_1
        {
            get
            {
                return ResourceManager.GetString("updateVersion22_0_1", resourceCulture);
            }
        }

        internal static string updateVersion23_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion23_0_0", resourceCulture);
            }
        }

        internal static string updateVersion23_0_1
        {
            get
            {
                return ResourceManager.GetString("updateVersion23_0_1", resourceCulture);
            }
        }

        internal static string updateVersion23_0_3
        {
            get
            {
                return ResourceManager.GetString("updateVersion23_0_3", resourceCulture);
            }
        }

        internal static string updateVersion23_0_4
        {
            get
            {
                return ResourceManager.GetString("updateVersion23_0_4", resourceCulture);
            }
        }

        internal static string updateVersion24_0_2
        {
            get
            {
                return ResourceManager.GetString("updateVersion24_0_2", resourceCulture);
            }
        }

        internal static string updateVersion25_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion25_0_0", resourceCulture);
            }
        }

        internal static string updateVersion25_0_2
        {
            get
            {
                return ResourceManager.GetString("updateVersion25_0_2", resourceCulture);
            }
        }

        internal static string updateVersion5_1_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion5_1_0", resourceCulture);
            }
        }

        internal static string updateVersion6_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion6_0_0", resourceCulture);
            }
        }

        internal static string updateVersion6_0_1
        {
            get
            {
                return ResourceManager.GetString("updateVersion6_0_1", resourceCulture);
            }
        }

        internal static string updateVersion6_0_2
        {
            get
            {
                return ResourceManager.GetString("updateVersion6_0_2", resourceCulture);
            }
        }

        internal static string updateVersion7_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion7_0_0", resourceCulture);
            }
        }

        internal static string updateVersion7_0_5
        {
            get
            {
                return ResourceManager.GetString("updateVersion7_0_5", resourceCulture);
            }
        }

        internal static string updateVersion8_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion8_0_0", resourceCulture);
            }
        }

        internal static string updateVersion8_0_2
        {
            get
            {
                return ResourceManager.GetString("updateVersion8_0_2", resourceCulture);
            }
        }

        internal static string updateVersion8_0_3
        {
            get
            {
                return ResourceManager.GetString("updateVersion8_0_3", resourceCulture);
            }
        }

        internal static string updateVersion9_0_0
        {
            get
            {
                return ResourceManager.GetString("updateVersion9_0_0", resourceCulture);
            }
        }

        internal static string updateVersion9_9_1
        {
            get
            {
                return ResourceManager.GetString("updateVersion9_9_1", resourceCulture);
            }
        }

        internal static string utilityModelABWASSERTopologyCaption
        {
            get
            {
                return ResourceManager.GetString("utilityModelABWASSERTopologyCaption", resourceCulture);
            }
        }

        internal static string versionGraph84_10_2
        {
            get
            {
                return ResourceManager.GetString("versionGraph84_10_2", resourceCulture);
            }
        }
    }
}
