/*
 * Extension methods that turn load types, channel wiring types, booleans and Visibility into
 * values for the WPF views: image pack paths, tooltip texts, Visibility values and tab indexes.
 * The two GetLoadDefinitionViewTabIndex overloads are inverses over eight load types. A tab index
 * read from the view therefore turns back into the LoadType that produced it.
 * CollectFunctionImages inspects a load definition DTO and builds icon-path and caption pairs for
 * the features it has set. Switches without a matching case throw instead of returning a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    /// <summary>
    /// Handles the load type extensions.
    /// </summary>
    public static class LoadTypeExtension
    {
        /// <summary>
        /// Gets the image path of the load type.
        /// </summary>
        /// <param name="loadType">The load type.</param>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToImagePath(this LoadType loadType)
        {
            // None gets Lightning2.jpg instead of a LoadDefinition_ image; ToToolTipText labels
            // the same value "Driver".
            switch (loadType)
            {
                case LoadType.None:
                    return @"/Report-Viewer;component/Resources/Lightning2.jpg";
                case LoadType.Bulb:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Bulb.png";
                case LoadType.Ohmic:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Ohmic.png";
                case LoadType.Motor:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Motor.png";
                // The file for Relais is named with the spelling Relay.
                case LoadType.Relais:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Relay.png";
                case LoadType.Led:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Led.png";
                case LoadType.Electronic:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Electronic.png";
                case LoadType.Supply:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Supply.png";
                case LoadType.Communication:
                    return @"/Report-Viewer;component/Resources/LoadDefinition_Communication.png";
                // A value not listed, such as an integer cast to LoadType, throws, and the message
                // carries the value.
                default:
                    throw new ArgumentException("Unknown Enum Type: " + loadType);
            }
        }

        /// <summary>
        /// false selects the public template icon and true the private one.
        /// </summary>
        public static string ToImagePath(this bool isPrivate)
        {
            if (isPrivate == false)
                return @"/Report-Viewer;component/Resources/public_LoadDefinitionTemplate.png";

            else
                return @"/Report-Viewer;component/Resources/private_LoadDefinitionTemplate.png";
        }

        /// <summary>
        /// Each of the four wiring types has its own icon; any other value throws
        /// ArgumentException.
        /// </summary>
        public static string ToImagePath(this ChannelWiringType channelWiringType)
        {
            switch (channelWiringType)
            {
                case ChannelWiringType.HalfBridge:
                    return @"/Report-Viewer;component/Resources/Window16.png";
                case ChannelWiringType.FullBridge:
                    return @"/Report-Viewer;component/Resources/WindowDialog16.png";
                case ChannelWiringType.CascadedBridge:
                    return @"/Report-Viewer;component/Resources/WindowCascade16.png";
                case ChannelWiringType.Channel:
                    return @"/Report-Viewer;component/Resources/channel_symbol.png";
                default:
                    throw new ArgumentException("Unknown Enum Type: " + channelWiringType);
            }
        }

        /// <summary>
        ///  Negates the converter.
        /// </summary>
        /// <param name="boolean">The boolean.</param>
        public static bool NotConverter(this bool boolean)
        {
            return !boolean;
        }

        /// <summary>
        /// Negates the converter.
        /// </summary>
        /// <param name="visibility">The visibility.</param>
        public static Visibility NotConverter(this Visibility visibility)
        {
            // Only Visible counts as shown, so Collapsed and Hidden both become Visible. Hidden
            // therefore goes to Visible and then to Collapsed, and never back to Hidden.
            return visibility == Visibility.Visible ?
                Visibility.Collapsed
                : Visibility.Visible;
        }

        /// <summary>
        ///  Converts a boolean to visibility.
        /// </summary>
        /// <param name="visibility">The visibility.</param>
        public static Visibility BoolToVisibilityConverter(this bool visibility)
        {
            // false gives Collapsed, which removes the element from layout.
            return visibility ?
                Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// Converts a boolean to visibility.
        /// </summary>
        /// <param name="visibility">The visibility.</param>
        public static Visibility BoolToVisibilityCollapsedConverter(this bool visibility)
        {
            // false gives Hidden, not Collapsed, so the element stays invisible but keeps its
            // layout space.
            return visibility ?
                Visibility.Visible
                : Visibility.Hidden;
        }

        /// <summary>
        /// Converts the cell value to tool tip text using CellValueToToolTipReaction.
        /// </summary>
        /// <param name="loadType">The load type.</param>
        /// <returns>string - a fitting tooltip</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToToolTipText(this LoadType loadType)
        {
            // None reads "Driver" instead of a "LoadType:" label, and Led is written in capitals
            // as LED.
            switch (loadType)
            {
                case LoadType.None:
                    return "Driver";
                case LoadType.Bulb:
                    return "LoadType: Bulb";
                case LoadType.Ohmic:
                    return "LoadType: Ohmic";
                case LoadType.Motor:
                    return "LoadType: Motor";
                case LoadType.Relais:
                    return "LoadType: Relais";
                case LoadType.Led:
                    return "LoadType: LED";
                case LoadType.Electronic:
                    return "LoadType: Electronic";
                case LoadType.Supply:
                    return "LoadType: Supply";
                case LoadType.Communication:
                    return "LoadType: Communication";
                default:
                    throw new ArgumentException("Unknown Enum Type: " + loadType);
            }
        }


        /// <summary>
        /// Converts the cell value to tool tip text using CellValueToToolTipReaction.
        /// </summary>
        /// <param name="channelWiringType">Type of the channel wiring.</param>
        /// <returns>string - a fitting tooltip</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToToolTipText(this ChannelWiringType channelWiringType)
        {
            switch (channelWiringType)
            {
                case ChannelWiringType.Channel:
                    return "Channel";
                case ChannelWiringType.HalfBridge:
                    return "Half Bridge";
                case ChannelWiringType.FullBridge:
                    return "Full Bridge";
                case ChannelWiringType.CascadedBridge:
                    return "Cascaded Bridge";
                default:
                    throw new ArgumentException("Unknown Enum Type: " + channelWiringType);
            }
        }

        /// <summary>
        /// Ohmic is tab 0 and Bulb is tab 1, followed by Motor through Communication at 2 to 7. The
        /// int overload below must keep the same pairs. None has no tab and throws.
        /// </summary>
        public static int GetLoadDefinitionViewTabIndex(this LoadType loadType)
        {
            switch (loadType)
            {
                case LoadType.Bulb:
                    return 1;
                case LoadType.Ohmic:
                    return 0;
                case LoadType.Motor:
                    return 2;
                case LoadType.Relais:
                    return 3;
                case LoadType.Led:
                    return 4;
                case LoadType.Electronic:
                    return 5;
                case LoadType.Supply:
                    return 6;
                case LoadType.Communication:
                    return 7;

                default:
                    throw new ArgumentException("Unknown Enum Type: " + loadType);
            }
        }

        /// <summary>
        /// Inverse of the overload above. Any index outside 0 to 7, such as -1, throws
        /// ArgumentException.
        /// </summary>
        public static LoadType GetLoadDefinitionViewTabIndex(this int selectedTab)
        {
            switch (selectedTab)
            {
                case 1:
                    return LoadType.Bulb;
                case 0:
                    return LoadType.Ohmic;
                case 2:
                    return LoadType.Motor;
                case 3:
                    return LoadType.Relais;
                case 4:
                    return LoadType.Led;
                case 5:
                    return LoadType.Electronic;
                case 6:
                    return LoadType.Supply;
                case 7:
                    return LoadType.Communication;

                default:
                    throw new ArgumentException("Unknown Tab index at ChannelConfigurationViewModel "  + selectedTab);
            }
        }

        /// <summary>
        /// Type-specific checks run first, and every non-None case then jumps to the shared ItCurve
        /// and Freewheeling checks. The pairs therefore come out in the order inductance, PWM,
        /// usage, reverse blocking, It curve, freewheeling. For example, Ohmic with Inductance 0,
        /// PwmState "Disable", Usage 50, ReverseBlocked false, a non-empty ItCurve and Freewheeling
        /// true gives usage, It curve and freewheeling.
        /// </summary>
        public static List<Tuple<string, string>> CollectFunctionImages(this LoadDefinitionDTO loadDefinition)
        {
            const string reverseBlocking = @"/Report-Viewer;component/Resources/ReverseBlocking.png";
            const string freewheeling = @"/Report-Viewer;component/Resources/Freewheeling.png";
            const string inductance = @"/Report-Viewer;component/Resources/inductance.png";
            const string pwm = @"/Report-Viewer;component/Resources/Pwm.png";
            const string itCurve = @"/Report-Viewer;component/Resources/ItCurveImage.png";
            const string usage = @"/Report-Viewer;component/Resources/Usage.png";

            const string inductanceText = "Inductance";
            const string pwmEnabledText = "PWM Enabled";
            const string usageSetText = "Usage set";
            const string reverseBlockingEnabledText = "Reverse Block enabled";
            const string itCurveSetText = "ItCurve set";
            const string freewheelingSetText = "Freewheeling set";

            // Each entry pairs an image pack path with its caption text.
            var functionImages = new List<Tuple<string, string>>();

            switch (loadDefinition.LoadType)
            {
                // None returns the empty list without reading any other property.
                case LoadType.None:
                    return functionImages;

                case LoadType.Ohmic:
                    // The as-cast yields null when the runtime type does not match LoadType, so
                    // LoadType must agree with the DTO's actual class for the property reads
                    // below.
                    var loadDefinitionOhmicDto = loadDefinition as LoadDefinitionOhmicDTO;
                    if (loadDefinitionOhmicDto.Inductance > 0)
                    {
                        functionImages.Add(new Tuple<string, string>(inductance, inductanceText));
                    }
                    // Any PwmState other than the exact string "Disable", including null or a
                    // different casing, counts as PWM enabled.
                    if (loadDefinitionOhmicDto.PwmState != "Disable")
                    {
                        functionImages.Add(new Tuple<string, string>(pwm, pwmEnabledText));
                    }
                    // Usage counts as set only strictly between 0 and 100. A value of 0 or 100
                    // adds no icon, while 50 adds one.
                    if (loadDefinitionOhmicDto.Usage > 0 && loadDefinitionOhmicDto.Usage < 100)
                    {
                        functionImages.Add(new Tuple<string, string>(usage, usageSetText));
                    }
                    if (loadDefinitionOhmicDto.ReverseBlocked)
                    {
                        functionImages.Add(new Tuple<string, string>(reverseBlocking, reverseBlockingEnabledText));
                    }
                    // C# does not allow falling through from a non-empty case, so goto case
                    // continues into the shared checks.
                    goto case LoadType.Communication;

                // Bulb has no inductance check.
                case LoadType.Bulb:
                    var loadDefinitionBulbDto = loadDefinition as LoadDefinitionBulbDTO;
                    if (loadDefinitionBulbDto.PwmState != "Disable")
                    {
                        functionImages.Add(new Tuple<string, string>(pwm, pwmEnabledText));
                    }
                    if (loadDefinitionBulbDto.Usage > 0 && loadDefinitionBulbDto.Usage < 100)
                    {
                        functionImages.Add(new Tuple<string, string>(usage, usageSetText));
                    }
                    if (loadDefinitionBulbDto.ReverseBlocked)
                    {
                        functionImages.Add(new Tuple<string, string>(reverseBlocking, reverseBlockingEnabledText));
                    }
                    goto case LoadType.Communication;

                case LoadType.Motor:
                    var loadDefinitionMotorDto = loadDefinition as LoadDefinitionMotorDTO;
                    if (loadDefinitionMotorDto.Inductance > 0)
                    {
                        functionImages.Add(new Tuple<string, string>(inductance, inductanceText));
                    }
                    if (loadDefinitionMotorDto.PwmState != "Disable")
                    {
                        functionImages.Add(new Tuple<string, string>(pwm, pwmEnabledText));
                    }
                    if (loadDefinitionMotorDto.Usage > 0 && loadDefinitionMotorDto.Usage < 100)
                    {
                        functionImages.Add(new Tuple<string, string>(usage, usageSetText));
                    }
                    if (loadDefinitionMotorDto.ReverseBlocked)
                    {
                        functionImages.Add(new Tuple<string, string>(reverseBlocking, reverseBlockingEnabledText));
                    }
                    goto case LoadType.Communication;

                // Relais has no PWM check.
                case LoadType.Relais:
                    var loadDefinitionRelaisDto = loadDefinition as LoadDefinitionRelaisDTO;
                    if (loadDefinitionRelaisDto.Inductance > 0)
                    {
                        functionImages.Add(new Tuple<string, string>(inductance, inductanceText));
                    }
                    if (loadDefinitionRelaisDto.Usage > 0 && loadDefinitionRelaisDto.Usage < 100)
                    {
                        functionImages.Add(new Tuple<string, string>(usage, usageSetText));
                    }
                    if (loadDefinitionRelaisDto.ReverseBlocked)
                    {
                        functionImages.Add(new Tuple<string, string>(reverseBlocking, reverseBlockingEnabledText));
                    }
                    goto case LoadType.Communication;

                // Led checks only PWM and usage, with no inductance or reverse blocking checks.
                case LoadType.Led:
                    var loadDefinitionLedDto = loadDefinition as LoadDefinitionLedDTO;
                    if (loadDefinitionLedDto.PwmState != "Disable")
                    {
                        functionImages.Add(new Tuple<string, string>(pwm, pwmEnabledText));
                    }
                    if (loadDefinitionLedDto.Usage > 0 && loadDefinitionLedDto.Usage < 100)
                    {
                        functionImages.Add(new Tuple<string, string>(usage, usageSetText));
                    }
                    goto case LoadType.Communication;

                // Electronic checks PWM, usage and reverse blocking, but not inductance.
                case LoadType.Electronic:
                    var loadDefinitionElectronicDto = loadDefinition as LoadDefinitionElectronicDTO;
                    if (loadDefinitionElectronicDto.PwmState != "Disable")
                    {
                        functionImages.Add(new Tuple<string, string>(pwm, pwmEnabledText));
                    }
                    if (loadDefinitionElectronicDto.Usage > 0 && loadDefinitionElectronicDto.Usage < 100)
                    {
                        functionImages.Add(new Tuple<string, string>(usage, usageSetText));
                    }
                    if (loadDefinitionElectronicDto.ReverseBlocked)
                    {
                        functionImages.Add(new Tuple<string, string>(reverseBlocking, reverseBlockingEnabledText));
                    }
                    goto case LoadType.Communication;

                // Supply and Communication get only the shared checks. ItCurve must not be null,
                // because Enumerable.Any throws on null.
                case LoadType.Supply:
                case LoadType.Communication:
                    if (loadDefinition.ItCurve.Any())
                    {
                        functionImages.Add(new Tuple<string, string>(itCurve, itCurveSetText));
                    }
                    if (loadDefinition.Freewheeling)
                    {
                        functionImages.Add(new Tuple<string, string>(freewheeling, freewheelingSetText));
                    }
                    // This is the single return point for every non-None load type.
                    return functionImages;

                default:
                    // Here an unknown value throws ArgumentOutOfRangeException, not the
                    // ArgumentException used by the other methods in this class.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
