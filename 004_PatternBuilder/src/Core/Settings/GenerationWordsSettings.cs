/*
 * Keeps the word-generation switches as bits of one GenerationOptions flags value, with one
 * boolean property per option reading and writing its bit. The setters are private, so bits change
 * only through the constructors, SetEnumGenerationOptionsValue and the two methods that replace
 * the whole value with None or All. SetEnumGenerationOptionsValue can only turn an option on, by
 * its enum name. GetEnumGenerationOptionsValue reads an option back by that same name.
 */
namespace PatternBuilder.Core.Settings
{
    using PatternBuilder.Core.Extensions;
    using System;

    public class GenerationWordsSettings
    {
        /// <summary>
        /// The only state this class has: all eight boolean properties read their bit from this
        /// single value.
        /// </summary>
        private GenerationOptions generationOptions;

        /// <summary>
        /// GenerateAbbreviations feeds both Acronym and SingleAbridgment, so those two always start
        /// equal here. AddInitialStr, Abridgment and AddDotToTheEnd start off, whatever the import
        /// settings hold. A null argument throws NullReferenceException at the first read of
        /// settings.
        /// </summary>
        public GenerationWordsSettings(midelio.Core.Settings.ImportSettings settings)
        {
            this.AddInitialStr = false;
            this.Acronym = settings.GenerateAbbreviations;
            this.RemoveVowels = settings.RemoveVowels;
            this.Abridgment = false;
            this.AddDotToTheEnd = false;
            this.Plurals = settings.GeneratePlurals;
            this.SingleAbridgment = settings.GenerateAbbreviations;
            this.GenerateFormsOf = settings.GenerateVariationsByMsSql;
        }

        /// <summary>
        /// Clears each option through its setter. A clear only removes a bit that is present, so
        /// bits that are already off stay off.
        /// </summary>
        public GenerationWordsSettings()
        {
            this.AddInitialStr = false;
            this.Acronym = false;
            this.RemoveVowels = false;
            this.Abridgment = false;
            this.AddDotToTheEnd = false;
            this.Plurals = false;
            this.SingleAbridgment = false;
            this.GenerateFormsOf = false;
        }

        // Getter
        public GenerationOptions GetGenerationOptions()
        {
            // Returns the combined value, so a caller can test several options at once with
            // bitwise operations.
            return this.generationOptions;
        }
        // Set value Generation Options depend on Value String
        public void SetEnumGenerationOptionsValue(string name)
        {
            // Parses the name with Enum.Parse, case-sensitive, then sets the matching bit; options
            // are only ever turned on here, never off. An unknown name throws ArgumentException
            // and null throws ArgumentNullException, a subclass of it; both are caught below and
            // leave the options unchanged. A name that parses to a value with no case in the
            // switch also changes nothing.
            try
            {
                GenerationOptions targetOptions = (GenerationOptions)Enum.Parse(typeof(GenerationOptions), name);
                switch (targetOptions)
                {
                    case GenerationOptions.AddInitialStr:
                        this.AddInitialStr = true;
                        break;
                    case GenerationOptions.Acronym:
                        this.Acronym = true;
                        break;
                    case GenerationOptions.RemoveVowels:
                        this.RemoveVowels = true;
                        break;
                    case GenerationOptions.Abridgment:
                        this.Abridgment = true;
                        break;
                    case GenerationOptions.AddDotToTheEnd:
                        this.AddDotToTheEnd = true;
                        break;
                    case GenerationOptions.Plurals:
                        this.Plurals = true;
                        break;
                    case GenerationOptions.SingleAbridgment:
                        this.SingleAbridgment = true;
                        break;
                    // The enum name GenerateSimilar drives the GenerateFormsOf property, so
                    // callers must pass "GenerateSimilar" to turn that option on.
                    case GenerationOptions.GenerateSimilar:
                        this.GenerateFormsOf = true;
                        break;
                }
            }
            catch (ArgumentException) { }
           
        }
        // Get value Generation Options depend on Value String
        public bool GetEnumGenerationOptionsValue(string name)
        {
            // Uses the same parsing and name mapping as SetEnumGenerationOptionsValue. Unknown
            // names, null, and names with no case in the switch all return false rather than
            // throwing.
            try
        {
            GenerationOptions targetOptions = (GenerationOptions)Enum.Parse(typeof(GenerationOptions), name);
                switch (targetOptions)
                {
                    case GenerationOptions.AddInitialStr:
                        return AddInitialStr;
                    case GenerationOptions.Acronym:
                        return Acronym;
                    case GenerationOptions.RemoveVowels:
                        return RemoveVowels;
                    case GenerationOptions.Abridgment:
                        return Abridgment;
                    case GenerationOptions.AddDotToTheEnd:
                        return AddDotToTheEnd;
                    case GenerationOptions.Plurals:
                        return Plurals;
                    case GenerationOptions.SingleAbridgment:
                        return SingleAbridgment;
                    case GenerationOptions.GenerateSimilar:
                        return GenerateFormsOf;
                }
            }
            catch (ArgumentException) { }
            return false;
        }

        public void SwitchOFFGenerationOptions()
        {
            // Replaces the whole value at once, unlike the private setters, which each touch a
            // single bit.
            this.generationOptions = GenerationOptions.None;
        }

        public void SwitchONGenerationOptions()
        {
            // Overwrites any earlier selection, including options set by the constructor.
            this.generationOptions = GenerationOptions.All;
        }

        // AddInitialStr Generation Option is Used
        public bool AddInitialStr
        {
            // True only when this option's bit is present; the other options' bits do not affect
            // the result.
            get { return ((generationOptions & GenerationOptions.AddInitialStr) == GenerationOptions.AddInitialStr); }
            private set 
            {
                if (value)
                {
                    // OR adds the bit and leaves every other bit as it was; turning on an option
                    // that is already on changes nothing.
                    this.generationOptions |= GenerationOptions.AddInitialStr;
                   
                }
                else
                {
                    // The check is needed because XOR toggles the bit: on a clear bit, XOR alone
                    // would set it. With AddInitialStr and Plurals set, clearing AddInitialStr
                    // removes only that bit and leaves Plurals. Clearing it a second time fails
                    // the check and does nothing. Every setter below follows this pattern.
                    if ((this.generationOptions & GenerationOptions.AddInitialStr) == GenerationOptions.AddInitialStr)
                        this.generationOptions ^= GenerationOptions.AddInitialStr;
                   

                }
            }
        }

        // Acronym Generation Option is Used
        public bool Acronym
        {
            get { return ((generationOptions & GenerationOptions.Acronym) == GenerationOptions.Acronym); }
            private set 
            {
                if (value)
                {
                    this.generationOptions |= GenerationOptions.Acronym;
                   
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.Acronym) == GenerationOptions.Acronym)
                        this.generationOptions ^= GenerationOptions.Acronym;
                   

                }
            }
        }

        // RemoveVowels Generation Option is Used
        public bool RemoveVowels
        {
            get { return ((generationOptions & GenerationOptions.RemoveVowels) == GenerationOptions.RemoveVowels); }
            private set 
            {
                if (value)
                {
                    this.generationOptions |= GenerationOptions.RemoveVowels;
                    
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.RemoveVowels) == GenerationOptions.RemoveVowels)
                        this.generationOptions ^= GenerationOptions.RemoveVowels;
                   

                }
            }
        }

        // Abridgment Generation Option is Used
        public bool Abridgment
        {
            get { return ((generationOptions & GenerationOptions.Abridgment) == GenerationOptions.Abridgment); }
            private set 
            {
                if (value)
                {
                     this.generationOptions |= GenerationOptions.Abridgment;
                    
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.Abridgment) == GenerationOptions.Abridgment)
                        this.generationOptions ^= GenerationOptions.Abridgment;
                   

                }
            }
        }

        // AddDotToTheEnd Generation Option is Used
        public bool AddDotToTheEnd
        {
            get { return ((generationOptions & GenerationOptions.AddDotToTheEnd) == GenerationOptions.AddDotToTheEnd); }
            private set 
            {
                if (value)
                {
                    this.generationOptions |= GenerationOptions.AddDotToTheEnd;
                    
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.AddDotToTheEnd) == GenerationOptions.AddDotToTheEnd)
                        this.generationOptions ^= GenerationOptions.AddDotToTheEnd;
                    
                }
            }
        }

        // Plurals Generation Option is Used
        public bool Plurals
        {
            get { return ((generationOptions & GenerationOptions.Plurals) == GenerationOptions.Plurals); }
            private set 
            {
                if (value)
                {
                    this.generationOptions |= GenerationOptions.Plurals;
                   
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.Plurals) == GenerationOptions.Plurals)
                        this.generationOptions ^= GenerationOptions.Plurals;
                    
                }
            }
        }

        // SingleAbridgment Generation Option is Used
        public bool SingleAbridgment
        {
            get { return ((generationOptions & GenerationOptions.SingleAbridgment) == GenerationOptions.SingleAbridgment); }
            private set 
            {
                if (value)
                {
                    this.generationOptions |= GenerationOptions.SingleAbridgment;
                    
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.SingleAbridgment) == GenerationOptions.SingleAbridgment)
                        this.generationOptions ^= GenerationOptions.SingleAbridgment;
                    
                }
            }
        }

        // GenerateSimilar Generation Option is Used
        public bool GenerateFormsOf
        {
            // Reads the GenerateSimilar bit even though the property is named GenerateFormsOf.
            get { return ((generationOptions & GenerationOptions.GenerateSimilar) == GenerationOptions.GenerateSimilar); }
            private set 
            {
                if (value)
                {
                    this.generationOptions |= GenerationOptions.GenerateSimilar;
                   
                }
                else
                {
                    if ((this.generationOptions & GenerationOptions.GenerateSimilar) == GenerationOptions.GenerateSimilar)
                        this.generationOptions ^= GenerationOptions.GenerateSimilar;
                   
                }
            }
        }
    }
}
