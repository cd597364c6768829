namespace CysaVik {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal sealed partial class Strings {
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text01 {
            get {
                // The key is produced by EncryptedStrings.Get at each read, so changing the number
                // changes which entry in the .ResX file this property returns. The returned text
                // is not cached here, so a culture change takes effect on the next read.
                // ResourceManager.GetString returns null when no entry matches the key in the
                // given culture or any fallback culture, so callers must handle a null text.
                return ResourceManager.GetString(EncryptedStrings.Get(1688812261), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text02 {
            get {
                // The culture argument is passed through to ResourceManager.GetString. When it is
                // null, the manager uses the thread's current UI culture, so forms built before a
                // culture switch keep their old texts until they read this property again.
                return ResourceManager.GetString(EncryptedStrings.Get(1688812241), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text03 {
            get {
                // Each property must pass its own number. Two properties with the same number
                // would return the same text, and nothing here detects that.
                return ResourceManager.GetString(EncryptedStrings.Get(1688812223), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text04 {
            get {
                // GetString throws MissingManifestResourceException rather than returning null
                // when no resource set can be found, not even for the neutral culture. A missing
                // satellite assembly alone falls back to the neutral resources instead.
                return ResourceManager.GetString(EncryptedStrings.Get(1688812194), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text05 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688812168), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text06 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688812147), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text07 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688812110), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text08 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688812060), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text09 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688812037), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text10 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688812015), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text11 {
            get {
                // This number lies outside the descending run of its neighbours. The order of the
                // numbers has no meaning, only the pairing of each property with its number does.
                return ResourceManager.GetString(EncryptedStrings.Get(1688824719), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text12 {
            get {
                // When the .ResX file changes, each key must still match what Get returns for the
                // number used here. Otherwise the lookup returns null and the setting is not
                // checked at compile time.
                return ResourceManager.GetString(EncryptedStrings.Get(1688811981), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text13 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811959), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text14 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811939), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text15 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811904), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text16 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811887), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text17 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811855), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text18 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811842), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text19 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811812), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text20 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811796), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text21 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811780), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text22 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811766), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text23 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811732), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text24 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811715), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text25 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811688), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text26 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811665), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text27 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811643), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text28 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811596), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text29 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811572), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text30 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811534), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text31 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811527), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text32 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811514), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text33 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811478), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text34 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811457), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text35 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811432), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text36 {
            get {
                // A name may be read from several threads at once. ResourceManager.GetString may
                // be called concurrently, and these getters keep no state of their own.
                return ResourceManager.GetString(EncryptedStrings.Get(1688811353), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text37 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811308), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text38 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811284), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text39 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811267), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text40 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811245), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text41 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811229), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text42 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811181), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text43 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811136), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text44 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811067), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text45 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811048), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text46 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688811005), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text47 {
            get {
                // Renaming a property breaks its callers, but the lookup does not change. Only the
                // number decides which text is returned.
                return ResourceManager.GetString(EncryptedStrings.Get(1688810930), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text48 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810882), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text49 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810812), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text50 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810794), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text51 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810770), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text52 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810755), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text53 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810738), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text54 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810706), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text55 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810682), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text56 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810660), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text57 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810635), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text58 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810597), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text59 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810587), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text60 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810562), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text61 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810543), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text62 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810500), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text63 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810493), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text64 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810474), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text65 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810440), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text66 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810430), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text67 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810413), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text68 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810391), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text69 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810376), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text70 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810362), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text71 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810331), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text72 {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(1688810314), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        internal static string Text73 {
            get {
                // New texts added to the .ResX file get no property until the class is generated
                // again. Any numbers written by hand here are lost when it is regenerated.
                return ResourceManager.GetString(EncryptedStrings.Get(1688810280), dje_z2U8A86X7P4ZAMP2_ejd);
            }
        }
    }
}
