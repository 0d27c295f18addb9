namespace RalneVo.TaltaNo.Properties {
    
    
    internal partial class Resources {
        
        internal static string s0201 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236410), resourceCulture);
            }
        }
        
        internal static string s0202 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236424), resourceCulture);
            }
        }
        
        internal static string s0203 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236438), resourceCulture);
            }
        }
        
        internal static string s0204 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236452), resourceCulture);
            }
        }
        
        internal static string s0205 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236466), resourceCulture);
            }
        }
        
        internal static string s0206 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236480), resourceCulture);
            }
        }
        
        internal static string s0207 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236494), resourceCulture);
            }
        }
        
        internal static string s0208 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236508), resourceCulture);
            }
        }
        
        internal static string s0209 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236522), resourceCulture);
            }
        }
        
        internal static string s0210 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236536), resourceCulture);
            }
        }
        
        internal static string s0211 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236550), resourceCulture);
            }
        }
        
        internal static string s0212 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236564), resourceCulture);
            }
        }
        
        internal static string s0213 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236578), resourceCulture);
            }
        }
        
        internal static string s0214 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236592), resourceCulture);
            }
        }
        
        internal static string s0215 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236606), resourceCulture);
            }
        }
        
        internal static string s0216 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236620), resourceCulture);
            }
        }
        
        internal static string s0217 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236634), resourceCulture);
            }
        }
        
        internal static string s0218 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236648), resourceCulture);
            }
        }
        
        internal static string s0219 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236662), resourceCulture);
            }
        }
        
        internal static string s0220 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236676), resourceCulture);
            }
        }
        
        internal static string s0221 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236690), resourceCulture);
            }
        }
        
        internal static string s0222 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236704), resourceCulture);
            }
        }
        
        internal static string s0223 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236718), resourceCulture);
            }
        }
        
        internal static string s0224 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236732), resourceCulture);
            }
        }
        
        internal static string s0225 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236746), resourceCulture);
            }
        }
        
        internal static string s0226 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236760), resourceCulture);
            }
        }
        
        internal static string s0227 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236774), resourceCulture);
            }
        }
        
        internal static string s0228 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236788), resourceCulture);
            }
        }
        
        internal static string s0229 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236802), resourceCulture);
            }
        }
        
        internal static string s0230 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236816), resourceCulture);
            }
        }
        
        internal static string s0231 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236830), resourceCulture);
            }
        }
        
        internal static string s0232 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236844), resourceCulture);
            }
        }
        
        internal static string s0233 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236858), resourceCulture);
            }
        }
        
        internal static string s0234 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236872), resourceCulture);
            }
        }
        
        internal static string s0235 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236886), resourceCulture);
            }
        }
        
        internal static string s0236 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236900), resourceCulture);
            }
        }
        
        internal static string s0237 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236914), resourceCulture);
            }
        }
        
        internal static string s0238 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236928), resourceCulture);
            }
        }
        
        internal static string s0239 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236942), resourceCulture);
            }
        }
        
        internal static string s0240 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236956), resourceCulture);
            }
        }
        
        internal static string s0241 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236970), resourceCulture);
            }
        }
        
        internal static string s0242 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236984), resourceCulture);
            }
        }
        
        internal static string s0243 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(236998), resourceCulture);
            }
        }
        
        internal static string s0244 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237012), resourceCulture);
            }
        }
        
        internal static string s0245 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237026), resourceCulture);
            }
        }
        
        internal static string s0246 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237040), resourceCulture);
            }
        }
        
        internal static string s0247 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237054), resourceCulture);
            }
        }
        
        internal static string s0248 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237068), resourceCulture);
            }
        }
        
        internal static string s0249 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237082), resourceCulture);
            }
        }
        
        internal static string s0250 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237096), resourceCulture);
            }
        }
        
        internal static string s0251 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237110), resourceCulture);
            }
        }
        
        internal static string s0252 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237124), resourceCulture);
            }
        }
        
        internal static string s0253 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237138), resourceCulture);
            }
        }
        
        internal static string s0254 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237152), resourceCulture);
            }
        }
        
        internal static string s0255 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237166), resourceCulture);
            }
        }
        
        internal static string s0256 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237180), resourceCulture);
            }
        }
        
        internal static string s0257 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237194), resourceCulture);
            }
        }
        
        internal static string s0258 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237208), resourceCulture);
            }
        }
        
        internal static string s0259 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237222), resourceCulture);
            }
        }
        
        internal static string s0260 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237236), resourceCulture);
            }
        }
        
        internal static string s0261 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237250), resourceCulture);
            }
        }
        
        internal static string s0262 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237264), resourceCulture);
            }
        }
        
        internal static string s0263 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237278), resourceCulture);
            }
        }
        
        internal static string s0264 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237292), resourceCulture);
            }
        }
        
        internal static string s0265 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237306), resourceCulture);
            }
        }
        
        internal static string s0266 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237320), resourceCulture);
            }
        }
        
        internal static string s0267 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237334), resourceCulture);
            }
        }
        
        internal static string s0268 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237348), resourceCulture);
            }
        }
        
        internal static string s0269 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237362), resourceCulture);
            }
        }
        
        internal static string s0270 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237376), resourceCulture);
            }
        }
        
        internal static string s0271 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237390), resourceCulture);
            }
        }
        
        internal static string s0272 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237404), resourceCulture);
            }
        }
        
        internal static string s0273 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237418), resourceCulture);
            }
        }
        
        internal static string s0274 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237432), resourceCulture);
            }
        }
        
        internal static string s0275 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237446), resourceCulture);
            }
        }
        
        internal static string s0276 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237460), resourceCulture);
            }
        }
        
        internal static string s0277 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237474), resourceCulture);
            }
        }
        
        internal static string s0278 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237488), resourceCulture);
            }
        }
        
        internal static string s0279 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237502), resourceCulture);
            }
        }
        
        internal static string s0280 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237516), resourceCulture);
            }
        }
        
        internal static string s0281 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237530), resourceCulture);
            }
        }
        
        internal static string s0282 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237544), resourceCulture);
            }
        }
        
        internal static string s0283 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237558), resourceCulture);
            }
        }
        
        internal static string s0284 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237572), resourceCulture);
            }
        }
        
        internal static string s0285 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237586), resourceCulture);
            }
        }
        
        internal static string s0286 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237600), resourceCulture);
            }
        }
        
        internal static string s0287 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237614), resourceCulture);
            }
        }
        
        internal static string s0288 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237628), resourceCulture);
            }
        }
        
        internal static string s0289 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237642), resourceCulture);
            }
        }
        
        internal static string s0290 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237656), resourceCulture);
            }
        }
        
        internal static string s0291 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237670), resourceCulture);
            }
        }
        
        internal static string s0292 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237684), resourceCulture);
            }
        }
        
        internal static string s0293 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237698), resourceCulture);
            }
        }
        
        internal static string s0294 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237712), resourceCulture);
            }
        }
        
        internal static string s0295 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237726), resourceCulture);
            }
        }
        
        internal static string s0296 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237740), resourceCulture);
            }
        }
        
        internal static string s0297 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237754), resourceCulture);
            }
        }
        
        internal static string s0298 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237768), resourceCulture);
            }
        }
        
        internal static string s0299 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237782), resourceCulture);
            }
        }
        
        internal static string s0300 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237796), resourceCulture);
            }
        }
        
        internal static string s0301 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237810), resourceCulture);
            }
        }
        
        internal static string s0302 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237824), resourceCulture);
            }
        }
        
        internal static string s0303 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237838), resourceCulture);
            }
        }
        
        internal static string s0304 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237852), resourceCulture);
            }
        }
        
        internal static string s0305 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237866), resourceCulture);
            }
        }
        
        internal static string s0306 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237880), resourceCulture);
            }
        }
        
        internal static string s0307 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237894), resourceCulture);
            }
        }
        
        internal static string s0308 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237908), resourceCulture);
            }
        }
        
        internal static string s0309 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(36068), resourceCulture);
            }
        }
        
        internal static string s0310 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237922), resourceCulture);
            }
        }
        
        internal static string s0311 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237936), resourceCulture);
            }
        }
        
        internal static string s0312 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237950), resourceCulture);
            }
        }
        
        internal static string s0313 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237964), resourceCulture);
            }
        }
        
        internal static string s0314 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237978), resourceCulture);
            }
        }
        
        internal static string s0315 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(237992), resourceCulture);
            }
        }
        
        internal static string s0316 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238006), resourceCulture);
            }
        }
        
        internal static string s0317 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238020), resourceCulture);
            }
        }
        
        internal static string s0318 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238034), resourceCulture);
            }
        }
        
        internal static string s0319 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(54372), resourceCulture);
            }
        }
        
        internal static string s0320 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238048), resourceCulture);
            }
        }
        
        internal static string s0321 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238062), resourceCulture);
            }
        }
        
        internal static string s0322 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238076), resourceCulture);
            }
        }
        
        internal static string s0323 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238090), resourceCulture);
            }
        }
        
        internal static string s0324 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238104), resourceCulture);
            }
        }
        
        internal static string s0325 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238118), resourceCulture);
            }
        }
        
        internal static string s0326 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238132), resourceCulture);
            }
        }
        
        internal static string s0327 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238146), resourceCulture);
            }
        }
        
        internal static string s0328 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238160), resourceCulture);
            }
        }
        
        internal static string s0329 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238174), resourceCulture);
            }
        }
        
        internal static string s0330 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238188), resourceCulture);
            }
        }
        
        internal static string s0331 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238202), resourceCulture);
            }
        }
        
        internal static string s0332 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238216), resourceCulture);
            }
        }
        
        internal static string s0333 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238230), resourceCulture);
            }
        }
        
        internal static string s0334 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238244), resourceCulture);
            }
        }
        
        internal static string s0335 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238258), resourceCulture);
            }
        }
        
        internal static string s0336 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238272), resourceCulture);
            }
        }
        
        internal static string s0337 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238286), resourceCulture);
            }
        }
        
        internal static string s0338 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238300), resourceCulture);
            }
        }
        
        internal static string s0339 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238314), resourceCulture);
            }
        }
        
        internal static string s0340 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238328), resourceCulture);
            }
        }
        
        internal static string s0341 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238342), resourceCulture);
            }
        }
        
        internal static string s0342 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238356), resourceCulture);
            }
        }
        
        internal static string s0343 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238370), resourceCulture);
            }
        }
        
        internal static string s0344 {
            get {
                return ResourceManager.GetString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(238384), resourceCulture);
            }
        }
    }
}
