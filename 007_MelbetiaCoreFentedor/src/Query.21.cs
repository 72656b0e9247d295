/*
 * Maps a header or parameter name to the value type used for it. Text fields such as Name, Type
 * and the descriptive parameters give string; measured values such as MaxHeight, Weight and the
 * smoke protection values give double. Names are compared exactly with ==, so case and spacing
 * must match, and the checks run in order and stop at the first match.
 */
using System;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        /// <summary>
        /// Blank names and names not listed here give null rather than a default type, so callers
        /// need a null check before using the result.
        /// </summary>
        public static Type Type(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            if (name == FentedorSpecification.HeaderName.Name)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.HeaderName.Type)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.HeaderName.MaxHeight)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.HeaderName.Weight)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.HeaderName.FirePerformance)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.HeaderName.SoundInsulation)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.HeaderName.Thickness)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.ParameterName.MaxFireCurtainHeight)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.ParameterName.MinSuspension)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.ParameterName.InsulationMaterial)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.ParameterName.FireProtectionSide)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.ParameterName.MountingMethod)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.ParameterName.SoundInsulationGain)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.ParameterName.AntiburglaryResistanceClass)
            {
                return typeof(string);
            }

            // SteelSupportType is held as string because it stores the profile label that
            // FentedorSteelSupportType(string) parses.
            if (name == FentedorSpecification.ParameterName.SteelSupportType)
            {
                return typeof(string);
            }

            if (name == FentedorSpecification.ParameterName.SmokeProtection_20)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.ParameterName.SmokeProtection_200)
            {
                return typeof(double);
            }

            if (name == FentedorSpecification.ParameterName.HeatTransferCoefficient)
            {
                return typeof(double);
            }

            // A new header or parameter needs its own branch above; without one its type comes
            // back as null.
            return null;
        }
    }
}
