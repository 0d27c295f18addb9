using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace RalneVo.RenraDexDev.Properties
{
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode]
internal class Resources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("RalneVo.RenraDexDev.Properties.Resources", typeof(Resources).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static Bitmap btnCancel => (Bitmap)ResourceManager.GetObject(StringTable.Get(26364), resourceCulture);

	internal static Bitmap btnOk => (Bitmap)ResourceManager.GetObject(StringTable.Get(26386), resourceCulture);

	internal static Icon Icon1 => (Icon)ResourceManager.GetObject(StringTable.Get(26400), resourceCulture);

	internal static Icon Icon2 => (Icon)ResourceManager.GetObject(StringTable.Get(26414), resourceCulture);

	internal static string LocalizedText0000 => ResourceManager.GetString(StringTable.Get(26428), resourceCulture);

	internal static string LocalizedText0001 => ResourceManager.GetString(StringTable.Get(26442), resourceCulture);

	internal static string LocalizedText0100 => ResourceManager.GetString(StringTable.Get(26456), resourceCulture);

	internal static string LocalizedText0101 => ResourceManager.GetString(StringTable.Get(16344), resourceCulture);

	internal static string LocalizedText0102 => ResourceManager.GetString(StringTable.Get(26470), resourceCulture);

	internal static string LocalizedText0103 => ResourceManager.GetString(StringTable.Get(26484), resourceCulture);

	internal static string LocalizedText0104 => ResourceManager.GetString(StringTable.Get(26498), resourceCulture);

	internal static string LocalizedText0105 => ResourceManager.GetString(StringTable.Get(26512), resourceCulture);

	internal static string LocalizedText0106 => ResourceManager.GetString(StringTable.Get(26526), resourceCulture);

	internal static string LocalizedText0107 => ResourceManager.GetString(StringTable.Get(26540), resourceCulture);

	internal static string LocalizedText0108 => ResourceManager.GetString(StringTable.Get(26554), resourceCulture);

	internal static string LocalizedText0109 => ResourceManager.GetString(StringTable.Get(26568), resourceCulture);

	internal static string LocalizedText0110 => ResourceManager.GetString(StringTable.Get(26582), resourceCulture);

	internal static string LocalizedText0111 => ResourceManager.GetString(StringTable.Get(26596), resourceCulture);

	internal static string LocalizedText0112 => ResourceManager.GetString(StringTable.Get(26610), resourceCulture);

	internal static string LocalizedText0113 => ResourceManager.GetString(StringTable.Get(26624), resourceCulture);

	internal static string LocalizedText0114 => ResourceManager.GetString(StringTable.Get(26638), resourceCulture);

	internal static string LocalizedText0115 => ResourceManager.GetString(StringTable.Get(26652), resourceCulture);

	internal static string LocalizedText0116 => ResourceManager.GetString(StringTable.Get(26666), resourceCulture);

	internal static string LocalizedText0117 => ResourceManager.GetString(StringTable.Get(26680), resourceCulture);

	internal static string LocalizedText0118 => ResourceManager.GetString(StringTable.Get(26694), resourceCulture);

	internal static string LocalizedText0119 => ResourceManager.GetString(StringTable.Get(26708), resourceCulture);

	internal static string LocalizedText0120 => ResourceManager.GetString(StringTable.Get(26722), resourceCulture);

	internal static string LocalizedText0121 => ResourceManager.GetString(StringTable.Get(26736), resourceCulture);

	internal static string LocalizedText0122 => ResourceManager.GetString(StringTable.Get(26750), resourceCulture);

	internal static string LocalizedText0123 => ResourceManager.GetString(StringTable.Get(26764), resourceCulture);

	internal static string LocalizedText0124 => ResourceManager.GetString(StringTable.Get(26778), resourceCulture);

	internal static string LocalizedText0125 => ResourceManager.GetString(StringTable.Get(26792), resourceCulture);

	internal static string LocalizedText0126 => ResourceManager.GetString(StringTable.Get(26806), resourceCulture);

	internal static string LocalizedText0127 => ResourceManager.GetString(StringTable.Get(26820), resourceCulture);

	internal static string LocalizedText0128 => ResourceManager.GetString(StringTable.Get(26834), resourceCulture);

	internal static string LocalizedText0129 => ResourceManager.GetString(StringTable.Get(26848), resourceCulture);

	internal static string LocalizedText0130 => ResourceManager.GetString(StringTable.Get(26862), resourceCulture);

	internal static string LocalizedText0131 => ResourceManager.GetString(StringTable.Get(26876), resourceCulture);

	internal static string LocalizedText0132 => ResourceManager.GetString(StringTable.Get(26890), resourceCulture);

	internal static string LocalizedText0133 => ResourceManager.GetString(StringTable.Get(26904), resourceCulture);

	internal static string LocalizedText0134 => ResourceManager.GetString(StringTable.Get(26918), resourceCulture);

	internal static string LocalizedText0135 => ResourceManager.GetString(StringTable.Get(26932), resourceCulture);

	internal static string LocalizedText0136 => ResourceManager.GetString(StringTable.Get(26946), resourceCulture);

	internal static string LocalizedText0137 => ResourceManager.GetString(StringTable.Get(26960), resourceCulture);

	internal static string LocalizedText0138 => ResourceManager.GetString(StringTable.Get(26974), resourceCulture);

	internal static string LocalizedText0139 => ResourceManager.GetString(StringTable.Get(26988), resourceCulture);

	internal static string LocalizedText0140 => ResourceManager.GetString(StringTable.Get(27002), resourceCulture);

	internal static string LocalizedText0141 => ResourceManager.GetString(StringTable.Get(27016), resourceCulture);

	internal static string LocalizedText0142 => ResourceManager.GetString(StringTable.Get(27030), resourceCulture);

	internal static string LocalizedText0143 => ResourceManager.GetString(StringTable.Get(27044), resourceCulture);

	internal static string LocalizedText0144 => ResourceManager.GetString(StringTable.Get(27058), resourceCulture);

	internal static string LocalizedText0145 => ResourceManager.GetString(StringTable.Get(27072), resourceCulture);

	internal static string LocalizedText0146 => ResourceManager.GetString(StringTable.Get(27086), resourceCulture);

	internal static string LocalizedText0147 => ResourceManager.GetString(StringTable.Get(27100), resourceCulture);

	internal static string LocalizedText0148 => ResourceManager.GetString(StringTable.Get(27114), resourceCulture);

	internal static string LocalizedText0149 => ResourceManager.GetString(StringTable.Get(27128), resourceCulture);

	internal static string LocalizedText0156 => ResourceManager.GetString(StringTable.Get(27142), resourceCulture);

	internal static string LocalizedText0157 => ResourceManager.GetString(StringTable.Get(27156), resourceCulture);

	internal static string LocalizedText0158 => ResourceManager.GetString(StringTable.Get(27170), resourceCulture);

	internal static string LocalizedText0159 => ResourceManager.GetString(StringTable.Get(27184), resourceCulture);

	internal static string LocalizedText0160 => ResourceManager.GetString(StringTable.Get(27198), resourceCulture);

	internal static string LocalizedText0161 => ResourceManager.GetString(StringTable.Get(27212), resourceCulture);

	internal static string LocalizedText0162 => ResourceManager.GetString(StringTable.Get(27226), resourceCulture);

	internal static string LocalizedText0163 => ResourceManager.GetString(StringTable.Get(27240), resourceCulture);

	internal static string LocalizedText0164 => ResourceManager.GetString(StringTable.Get(27254), resourceCulture);

	internal static string LocalizedText0165 => ResourceManager.GetString(StringTable.Get(27268), resourceCulture);

	internal static string LocalizedText0166 => ResourceManager.GetString(StringTable.Get(27282), resourceCulture);

	internal static string LocalizedText0200 => ResourceManager.GetString(StringTable.Get(27296), resourceCulture);

	internal static string LocalizedText0201 => ResourceManager.GetString(StringTable.Get(27310), resourceCulture);

	internal static string LocalizedText0202 => ResourceManager.GetString(StringTable.Get(27324), resourceCulture);

	internal static string LocalizedText0203 => ResourceManager.GetString(StringTable.Get(27338), resourceCulture);

	internal static string LocalizedText0204 => ResourceManager.GetString(StringTable.Get(27352), resourceCulture);

	internal static string LocalizedText0205 => ResourceManager.GetString(StringTable.Get(27366), resourceCulture);

	internal static string LocalizedText0206 => ResourceManager.GetString(StringTable.Get(27380), resourceCulture);

	internal static string LocalizedText0207 => ResourceManager.GetString(StringTable.Get(27394), resourceCulture);

	internal static string LocalizedText0208 => ResourceManager.GetString(StringTable.Get(27408), resourceCulture);

	internal static string LocalizedText0209 => ResourceManager.GetString(StringTable.Get(27422), resourceCulture);

	internal static string LocalizedText0210 => ResourceManager.GetString(StringTable.Get(27436), resourceCulture);

	internal static string LocalizedText0211 => ResourceManager.GetString(StringTable.Get(27450), resourceCulture);

	internal static string LocalizedText0212 => ResourceManager.GetString(StringTable.Get(27464), resourceCulture);

	internal static string LocalizedText0213 => ResourceManager.GetString(StringTable.Get(27478), resourceCulture);

	internal static string LocalizedText0214 => ResourceManager.GetString(StringTable.Get(27492), resourceCulture);

	internal static string LocalizedText0215 => ResourceManager.GetString(StringTable.Get(27506), resourceCulture);

	internal static string LocalizedText0216 => ResourceManager.GetString(StringTable.Get(27520), resourceCulture);

	internal static string LocalizedText0217 => ResourceManager.GetString(StringTable.Get(27534), resourceCulture);

	internal static string LocalizedText0218 => ResourceManager.GetString(StringTable.Get(27548), resourceCulture);

	internal static string LocalizedText0219 => ResourceManager.GetString(StringTable.Get(27562), resourceCulture);

	internal static string LocalizedText0220 => ResourceManager.GetString(StringTable.Get(27576), resourceCulture);

	internal static string LocalizedText0221 => ResourceManager.GetString(StringTable.Get(27590), resourceCulture);

	internal static string LocalizedText0222 => ResourceManager.GetString(StringTable.Get(27604), resourceCulture);

	internal static string LocalizedText0230 => ResourceManager.GetString(StringTable.Get(27618), resourceCulture);

	internal static string LocalizedText0232 => ResourceManager.GetString(StringTable.Get(27632), resourceCulture);

	internal static string LocalizedText0233 => ResourceManager.GetString(StringTable.Get(27646), resourceCulture);

	internal static string LocalizedText0234 => ResourceManager.GetString(StringTable.Get(27660), resourceCulture);

	internal static string LocalizedText0235 => ResourceManager.GetString(StringTable.Get(27674), resourceCulture);

	internal static string LocalizedText0236 => ResourceManager.GetString(StringTable.Get(27688), resourceCulture);

	internal static string LocalizedText0237 => ResourceManager.GetString(StringTable.Get(27702), resourceCulture);

	internal static string LocalizedText0239 => ResourceManager.GetString(StringTable.Get(27716), resourceCulture);

	internal static string LocalizedText0240 => ResourceManager.GetString(StringTable.Get(27730), resourceCulture);

	internal static string LocalizedText0241 => ResourceManager.GetString(StringTable.Get(27744), resourceCulture);

	internal static string LocalizedText0242 => ResourceManager.GetString(StringTable.Get(27758), resourceCulture);

	internal static string LocalizedText0243 => ResourceManager.GetString(StringTable.Get(27772), resourceCulture);

	internal static string LocalizedText0244 => ResourceManager.GetString(StringTable.Get(27786), resourceCulture);

	internal static string LocalizedText0245 => ResourceManager.GetString(StringTable.Get(27800), resourceCulture);

	internal static string LocalizedText0246 => ResourceManager.GetString(StringTable.Get(27814), resourceCulture);

	internal static string LocalizedText0247 => ResourceManager.GetString(StringTable.Get(27828), resourceCulture);

	internal static string LocalizedText0255 => ResourceManager.GetString(StringTable.Get(27842), resourceCulture);

	internal static string LocalizedText0256 => ResourceManager.GetString(StringTable.Get(27856), resourceCulture);

	internal static string LocalizedText0257 => ResourceManager.GetString(StringTable.Get(27870), resourceCulture);

	internal static string LocalizedText0258 => ResourceManager.GetString(StringTable.Get(27884), resourceCulture);

	internal static string LocalizedText0259 => ResourceManager.GetString(StringTable.Get(27898), resourceCulture);

	internal static string LocalizedText0260 => ResourceManager.GetString(StringTable.Get(27912), resourceCulture);

	internal static string LocalizedText0261 => ResourceManager.GetString(StringTable.Get(27926), resourceCulture);

	internal static string LocalizedText0262 => ResourceManager.GetString(StringTable.Get(27940), resourceCulture);

	internal static string LocalizedText0263 => ResourceManager.GetString(StringTable.Get(27954), resourceCulture);

	internal static string LocalizedText0264 => ResourceManager.GetString(StringTable.Get(27968), resourceCulture);

	internal static string LocalizedText0265 => ResourceManager.GetString(StringTable.Get(27982), resourceCulture);

	internal static string LocalizedText0266 => ResourceManager.GetString(StringTable.Get(27996), resourceCulture);

	internal static string LocalizedText0270 => ResourceManager.GetString(StringTable.Get(28010), resourceCulture);

	internal static string LocalizedText0271 => ResourceManager.GetString(StringTable.Get(28024), resourceCulture);

	internal static string LocalizedText0272 => ResourceManager.GetString(StringTable.Get(28038), resourceCulture);

	internal static string LocalizedText0274 => ResourceManager.GetString(StringTable.Get(28052), resourceCulture);

	internal static string LocalizedText0275 => ResourceManager.GetString(StringTable.Get(28066), resourceCulture);

	internal static string LocalizedText0276 => ResourceManager.GetString(StringTable.Get(28080), resourceCulture);

	internal static string LocalizedText0277 => ResourceManager.GetString(StringTable.Get(28094), resourceCulture);

	internal static string LocalizedText0278 => ResourceManager.GetString(StringTable.Get(28108), resourceCulture);

	internal static string LocalizedText0279 => ResourceManager.GetString(StringTable.Get(28122), resourceCulture);

	internal static string LocalizedText0280 => ResourceManager.GetString(StringTable.Get(28136), resourceCulture);

	internal static string LocalizedText0281 => ResourceManager.GetString(StringTable.Get(28150), resourceCulture);

	internal static string LocalizedText0285 => ResourceManager.GetString(StringTable.Get(28164), resourceCulture);

	internal static string LocalizedText0286 => ResourceManager.GetString(StringTable.Get(28178), resourceCulture);

	internal static string LocalizedText0287 => ResourceManager.GetString(StringTable.Get(28192), resourceCulture);

	internal static string LocalizedText0290 => ResourceManager.GetString(StringTable.Get(28206), resourceCulture);

	internal static string LocalizedText0291 => ResourceManager.GetString(StringTable.Get(28220), resourceCulture);

	internal static string LocalizedText0292 => ResourceManager.GetString(StringTable.Get(28234), resourceCulture);

	internal static string LocalizedText0293 => ResourceManager.GetString(StringTable.Get(28248), resourceCulture);

	internal static string LocalizedText0294 => ResourceManager.GetString(StringTable.Get(28262), resourceCulture);

	internal static string LocalizedText0295 => ResourceManager.GetString(StringTable.Get(28276), resourceCulture);

	internal static string LocalizedText0297 => ResourceManager.GetString(StringTable.Get(28290), resourceCulture);

	internal static string LocalizedText0298 => ResourceManager.GetString(StringTable.Get(28304), resourceCulture);

	internal static string LocalizedText0299 => ResourceManager.GetString(StringTable.Get(28318), resourceCulture);

	internal static string LocalizedText0300 => ResourceManager.GetString(StringTable.Get(28332), resourceCulture);

	internal static string LocalizedText0301 => ResourceManager.GetString(StringTable.Get(28346), resourceCulture);

	internal static string LocalizedText0302 => ResourceManager.GetString(StringTable.Get(28360), resourceCulture);

	internal static string LocalizedText0303 => ResourceManager.GetString(StringTable.Get(28374), resourceCulture);

	internal static string LocalizedText0304 => ResourceManager.GetString(StringTable.Get(28388), resourceCulture);

	internal static string LocalizedText0305 => ResourceManager.GetString(StringTable.Get(28402), resourceCulture);

	internal static string LocalizedText0306 => ResourceManager.GetString(StringTable.Get(28416), resourceCulture);

	internal static string LocalizedText0309 => ResourceManager.GetString(StringTable.Get(16212), resourceCulture);

	internal static string LocalizedText0310 => ResourceManager.GetString(StringTable.Get(28430), resourceCulture);

	internal static string LocalizedText0311 => ResourceManager.GetString(StringTable.Get(28444), resourceCulture);

	internal static string LocalizedText0312 => ResourceManager.GetString(StringTable.Get(28458), resourceCulture);

	internal static string LocalizedText0313 => ResourceManager.GetString(StringTable.Get(28472), resourceCulture);

	internal static string LocalizedText0314 => ResourceManager.GetString(StringTable.Get(28486), resourceCulture);

	internal static string LocalizedText0315 => ResourceManager.GetString(StringTable.Get(28500), resourceCulture);

	internal static string LocalizedText0316 => ResourceManager.GetString(StringTable.Get(28514), resourceCulture);

	internal static string LocalizedText0317 => ResourceManager.GetString(StringTable.Get(28528), resourceCulture);

	internal static string LocalizedText0319 => ResourceManager.GetString(StringTable.Get(28542), resourceCulture);

	internal static string LocalizedText0320 => ResourceManager.GetString(StringTable.Get(28556), resourceCulture);

	internal static string LocalizedText0321 => ResourceManager.GetString(StringTable.Get(28570), resourceCulture);

	internal static string LocalizedText0322 => ResourceManager.GetString(StringTable.Get(28584), resourceCulture);

	internal static string LocalizedText0323 => ResourceManager.GetString(StringTable.Get(28598), resourceCulture);

	internal static string LocalizedText0324 => ResourceManager.GetString(StringTable.Get(28612), resourceCulture);

	internal static string LocalizedText0329 => ResourceManager.GetString(StringTable.Get(28626), resourceCulture);

	internal static string LocalizedText0330 => ResourceManager.GetString(StringTable.Get(28640), resourceCulture);

	internal static string LocalizedText0331 => ResourceManager.GetString(StringTable.Get(28654), resourceCulture);

	internal static string LocalizedText0332 => ResourceManager.GetString(StringTable.Get(28668), resourceCulture);

	internal static string LocalizedText0333 => ResourceManager.GetString(StringTable.Get(28682), resourceCulture);

	internal static string LocalizedText0334 => ResourceManager.GetString(StringTable.Get(28696), resourceCulture);

	internal static string LocalizedText0335 => ResourceManager.GetString(StringTable.Get(28710), resourceCulture);

	internal static string LocalizedText0336 => ResourceManager.GetString(StringTable.Get(28724), resourceCulture);

	internal static string LocalizedText0337 => ResourceManager.GetString(StringTable.Get(28738), resourceCulture);

	internal static string LocalizedText0338 => ResourceManager.GetString(StringTable.Get(28752), resourceCulture);

	internal static string LocalizedText0339 => ResourceManager.GetString(StringTable.Get(28766), resourceCulture);

	internal static string LocalizedText0340 => ResourceManager.GetString(StringTable.Get(28780), resourceCulture);

	internal static string LocalizedText0341 => ResourceManager.GetString(StringTable.Get(28794), resourceCulture);

	internal static string LocalizedText0342 => ResourceManager.GetString(StringTable.Get(28808), resourceCulture);

	internal static string LocalizedText0343 => ResourceManager.GetString(StringTable.Get(28822), resourceCulture);

	internal static string LocalizedText0344 => ResourceManager.GetString(StringTable.Get(28836), resourceCulture);

	internal static string LocalizedText0345 => ResourceManager.GetString(StringTable.Get(28850), resourceCulture);

	internal static string LocalizedText0346 => ResourceManager.GetString(StringTable.Get(28864), resourceCulture);

	internal static string LocalizedText0347 => ResourceManager.GetString(StringTable.Get(28878), resourceCulture);

	internal static string LocalizedText0348 => ResourceManager.GetString(StringTable.Get(28892), resourceCulture);

	internal static string LocalizedText0349 => ResourceManager.GetString(StringTable.Get(28906), resourceCulture);

	internal static string LocalizedText0350 => ResourceManager.GetString(StringTable.Get(28920), resourceCulture);

	internal static string LocalizedText0351 => ResourceManager.GetString(StringTable.Get(28934), resourceCulture);

	internal static string LocalizedText0352 => ResourceManager.GetString(StringTable.Get(28948), resourceCulture);

	internal static string LocalizedText0353 => ResourceManager.GetString(StringTable.Get(28962), resourceCulture);

	internal static string LocalizedText0354 => ResourceManager.GetString(StringTable.Get(28976), resourceCulture);

	internal static string LocalizedText0355 => ResourceManager.GetString(StringTable.Get(28990), resourceCulture);

	internal static string LocalizedText0356 => ResourceManager.GetString(StringTable.Get(29004), resourceCulture);

	internal static string LocalizedText0357 => ResourceManager.GetString(StringTable.Get(29018), resourceCulture);

	internal static string LocalizedText0358 => ResourceManager.GetString(StringTable.Get(29032), resourceCulture);

	internal static string LocalizedText0360 => ResourceManager.GetString(StringTable.Get(29046), resourceCulture);

	internal static string LocalizedText0361 => ResourceManager.GetString(StringTable.Get(29060), resourceCulture);

	internal static string LocalizedText0362 => ResourceManager.GetString(StringTable.Get(29074), resourceCulture);

	internal static string LocalizedText0363 => ResourceManager.GetString(StringTable.Get(29088), resourceCulture);

	internal static string LocalizedText0364 => ResourceManager.GetString(StringTable.Get(29102), resourceCulture);

	internal static string LocalizedText0365 => ResourceManager.GetString(StringTable.Get(29116), resourceCulture);

	internal static string LocalizedText0366 => ResourceManager.GetString(StringTable.Get(29130), resourceCulture);

	internal static string LocalizedText0367 => ResourceManager.GetString(StringTable.Get(29144), resourceCulture);

	internal static string LocalizedText0368 => ResourceManager.GetString(StringTable.Get(29158), resourceCulture);

	internal static string LocalizedText0369 => ResourceManager.GetString(StringTable.Get(29172), resourceCulture);

	internal static string LocalizedText0370 => ResourceManager.GetString(StringTable.Get(29186), resourceCulture);

	internal static string LocalizedText0371 => ResourceManager.GetString(StringTable.Get(29200), resourceCulture);

	internal static string LocalizedText0372 => ResourceManager.GetString(StringTable.Get(29214), resourceCulture);

	internal static string LocalizedText0373 => ResourceManager.GetString(StringTable.Get(29228), resourceCulture);

	internal static string LocalizedText0374 => ResourceManager.GetString(StringTable.Get(29242), resourceCulture);

	internal static string LocalizedText0375 => ResourceManager.GetString(StringTable.Get(29256), resourceCulture);

	internal static string LocalizedText0376 => ResourceManager.GetString(StringTable.Get(29270), resourceCulture);

	internal static string LocalizedText0377 => ResourceManager.GetString(StringTable.Get(29284), resourceCulture);

	internal static string LocalizedText0378 => ResourceManager.GetString(StringTable.Get(29298), resourceCulture);

	internal static string LocalizedText0379 => ResourceManager.GetString(StringTable.Get(29312), resourceCulture);

	internal static string LocalizedText0380 => ResourceManager.GetString(StringTable.Get(29326), resourceCulture);

	internal static string LocalizedText0381 => ResourceManager.GetString(StringTable.Get(29340), resourceCulture);

	internal static string LocalizedText0382 => ResourceManager.GetString(StringTable.Get(29354), resourceCulture);

	internal static string LocalizedText0383 => ResourceManager.GetString(StringTable.Get(29368), resourceCulture);

	internal static string LocalizedText0384 => ResourceManager.GetString(StringTable.Get(29382), resourceCulture);

	internal static string LocalizedText0385 => ResourceManager.GetString(StringTable.Get(29396), resourceCulture);

	internal static string LocalizedText0386 => ResourceManager.GetString(StringTable.Get(29410), resourceCulture);

	internal static string LocalizedText0387 => ResourceManager.GetString(StringTable.Get(29424), resourceCulture);

	internal static string LocalizedText0388 => ResourceManager.GetString(StringTable.Get(29438), resourceCulture);

	internal static string LocalizedText0395 => ResourceManager.GetString(StringTable.Get(29452), resourceCulture);

	internal static string LocalizedText0396 => ResourceManager.GetString(StringTable.Get(29466), resourceCulture);

	internal static string LocalizedText0397 => ResourceManager.GetString(StringTable.Get(29480), resourceCulture);

	internal static string LocalizedText0398 => ResourceManager.GetString(StringTable.Get(29494), resourceCulture);

	internal static string LocalizedText0399 => ResourceManager.GetString(StringTable.Get(29508), resourceCulture);

	internal static string LocalizedText0400 => ResourceManager.GetString(StringTable.Get(29522), resourceCulture);

	internal static string LocalizedText0401 => ResourceManager.GetString(StringTable.Get(29536), resourceCulture);

	internal static string LocalizedText0402 => ResourceManager.GetString(StringTable.Get(29550), resourceCulture);

	internal static string LocalizedText0403 => ResourceManager.GetString(StringTable.Get(29564), resourceCulture);

	internal static string LocalizedText0404 => ResourceManager.GetString(StringTable.Get(29578), resourceCulture);

	internal static string LocalizedText0405 => ResourceManager.GetString(StringTable.Get(29592), resourceCulture);

	internal static string LocalizedText0408 => ResourceManager.GetString(StringTable.Get(29606), resourceCulture);

	internal static string LocalizedText0409 => ResourceManager.GetString(StringTable.Get(29620), resourceCulture);

	internal static string LocalizedText0410 => ResourceManager.GetString(StringTable.Get(29634), resourceCulture);

	internal static string LocalizedText0411 => ResourceManager.GetString(StringTable.Get(29648), resourceCulture);

	internal static string LocalizedText0412 => ResourceManager.GetString(StringTable.Get(29662), resourceCulture);

	internal static string LocalizedText0413 => ResourceManager.GetString(StringTable.Get(29676), resourceCulture);

	internal static string LocalizedText0415 => ResourceManager.GetString(StringTable.Get(29690), resourceCulture);

	internal static string LocalizedText0416 => ResourceManager.GetString(StringTable.Get(29704), resourceCulture);

	internal static string LocalizedText0417 => ResourceManager.GetString(StringTable.Get(29718), resourceCulture);

	internal static string LocalizedText0418 => ResourceManager.GetString(StringTable.Get(29732), resourceCulture);

	internal static string LocalizedText0419 => ResourceManager.GetString(StringTable.Get(29746), resourceCulture);

	internal static string LocalizedText0420 => ResourceManager.GetString(StringTable.Get(29760), resourceCulture);

	internal static string LocalizedText0421 => ResourceManager.GetString(StringTable.Get(29774), resourceCulture);

	internal static string LocalizedText0422 => ResourceManager.GetString(StringTable.Get(29788), resourceCulture);

	internal static string LocalizedText0423 => ResourceManager.GetString(StringTable.Get(29802), resourceCulture);

	internal static string LocalizedText0424 => ResourceManager.GetString(StringTable.Get(29816), resourceCulture);

	internal static string LocalizedText0425 => ResourceManager.GetString(StringTable.Get(29830), resourceCulture);

	internal static string LocalizedText0426 => ResourceManager.GetString(StringTable.Get(29844), resourceCulture);

	internal static string LocalizedText0430 => ResourceManager.GetString(StringTable.Get(29858), resourceCulture);

	internal static string LocalizedText0431 => ResourceManager.GetString(StringTable.Get(29872), resourceCulture);

	internal static string LocalizedText0432 => ResourceManager.GetString(StringTable.Get(29886), resourceCulture);

	internal static string LocalizedText0434 => ResourceManager.GetString(StringTable.Get(29900), resourceCulture);

	internal static string LocalizedText0435 => ResourceManager.GetString(StringTable.Get(29914), resourceCulture);

	internal static string LocalizedText0436 => ResourceManager.GetString(StringTable.Get(29928), resourceCulture);

	internal static string LocalizedText0437 => ResourceManager.GetString(StringTable.Get(29942), resourceCulture);

	internal static string LocalizedText0438 => ResourceManager.GetString(StringTable.Get(29956), resourceCulture);

	internal static string LocalizedText0440 => ResourceManager.GetString(StringTable.Get(29970), resourceCulture);

	internal static string LocalizedText0450 => ResourceManager.GetString(StringTable.Get(29984), resourceCulture);

	internal static string LocalizedText0451 => ResourceManager.GetString(StringTable.Get(29998), resourceCulture);

	internal static string LocalizedText0452 => ResourceManager.GetString(StringTable.Get(30012), resourceCulture);

	internal static string LocalizedText0453 => ResourceManager.GetString(StringTable.Get(30026), resourceCulture);

	internal static string LocalizedText0454 => ResourceManager.GetString(StringTable.Get(30040), resourceCulture);

	internal static string LocalizedText0455 => ResourceManager.GetString(StringTable.Get(30054), resourceCulture);

	internal static string LocalizedText0456 => ResourceManager.GetString(StringTable.Get(30068), resourceCulture);

	internal static string LocalizedText0457 => ResourceManager.GetString(StringTable.Get(30082), resourceCulture);

	internal static string LocalizedText0458 => ResourceManager.GetString(StringTable.Get(30096), resourceCulture);

	internal static string LocalizedText0460 => ResourceManager.GetString(StringTable.Get(30110), resourceCulture);

	internal static string LocalizedText0461 => ResourceManager.GetString(StringTable.Get(30124), resourceCulture);

	internal static string LocalizedText0462 => ResourceManager.GetString(StringTable.Get(30138), resourceCulture);

	internal static string LocalizedText0466 => ResourceManager.GetString(StringTable.Get(30152), resourceCulture);

	internal static string LocalizedText0467 => ResourceManager.GetString(StringTable.Get(30166), resourceCulture);

	internal static string LocalizedText0481 => ResourceManager.GetString(StringTable.Get(30180), resourceCulture);

	internal static string LocalizedText0482 => ResourceManager.GetString(StringTable.Get(30194), resourceCulture);

	internal static string LocalizedText0500 => ResourceManager.GetString(StringTable.Get(30208), resourceCulture);

	internal static string LocalizedText0501 => ResourceManager.GetString(StringTable.Get(30222), resourceCulture);

	internal static string LocalizedText0502 => ResourceManager.GetString(StringTable.Get(30236), resourceCulture);

	internal static string LocalizedText0504 => ResourceManager.GetString(StringTable.Get(30250), resourceCulture);

	internal static string LocalizedText0505 => ResourceManager.GetString(StringTable.Get(30264), resourceCulture);

	internal static string LocalizedText0506 => ResourceManager.GetString(StringTable.Get(30278), resourceCulture);

	internal static string LocalizedText0507 => ResourceManager.GetString(StringTable.Get(30292), resourceCulture);

	internal static string LocalizedText0508 => ResourceManager.GetString(StringTable.Get(30306), resourceCulture);

	internal static string LocalizedText0509 => ResourceManager.GetString(StringTable.Get(30320), resourceCulture);

	internal static string LocalizedText0510 => ResourceManager.GetString(StringTable.Get(30334), resourceCulture);

	internal static string LocalizedText0511 => ResourceManager.GetString(StringTable.Get(30348), resourceCulture);

	internal static string LocalizedText0512 => ResourceManager.GetString(StringTable.Get(30362), resourceCulture);

	internal static string LocalizedText0513 => ResourceManager.GetString(StringTable.Get(30376), resourceCulture);

	internal static string LocalizedText0514 => ResourceManager.GetString(StringTable.Get(30390), resourceCulture);

	internal static string LocalizedText0515 => ResourceManager.GetString(StringTable.Get(30404), resourceCulture);

	internal static string LocalizedText0520 => ResourceManager.GetString(StringTable.Get(30418), resourceCulture);

	internal static string LocalizedText0521 => ResourceManager.GetString(StringTable.Get(30432), resourceCulture);

	internal static string LocalizedText0522 => ResourceManager.GetString(StringTable.Get(30446), resourceCulture);

	internal static string LocalizedText0523 => ResourceManager.GetString(StringTable.Get(30460), resourceCulture);

	internal static string LocalizedText0524 => ResourceManager.GetString(StringTable.Get(30474), resourceCulture);

	internal static string LocalizedText0525 => ResourceManager.GetString(StringTable.Get(30488), resourceCulture);

	internal static string LocalizedText0550 => ResourceManager.GetString(StringTable.Get(30502), resourceCulture);

	internal static string LocalizedText0552 => ResourceManager.GetString(StringTable.Get(30516), resourceCulture);

	internal static string LocalizedText0553 => ResourceManager.GetString(StringTable.Get(30530), resourceCulture);

	internal static string LocalizedText0554 => ResourceManager.GetString(StringTable.Get(30544), resourceCulture);

	internal static string LocalizedText0555 => ResourceManager.GetString(StringTable.Get(30558), resourceCulture);

	internal static string LocalizedText0556 => ResourceManager.GetString(StringTable.Get(30572), resourceCulture);

	internal static string LocalizedText0557 => ResourceManager.GetString(StringTable.Get(30586), resourceCulture);

	internal static string LocalizedText0558 => ResourceManager.GetString(StringTable.Get(30600), resourceCulture);

	internal static string LocalizedText0559 => ResourceManager.GetString(StringTable.Get(30614), resourceCulture);

	internal static string LocalizedText0560 => ResourceManager.GetString(StringTable.Get(30628), resourceCulture);

	internal static string LocalizedText0561 => ResourceManager.GetString(StringTable.Get(30642), resourceCulture);

	internal static string LocalizedText0562 => ResourceManager.GetString(StringTable.Get(30656), resourceCulture);

	internal static string LocalizedText0563 => ResourceManager.GetString(StringTable.Get(30670), resourceCulture);

	internal static string LocalizedText0564 => ResourceManager.GetString(StringTable.Get(30684), resourceCulture);

	internal static string LocalizedText0566 => ResourceManager.GetString(StringTable.Get(30698), resourceCulture);

	internal static string LocalizedText0567 => ResourceManager.GetString(StringTable.Get(30712), resourceCulture);

	internal static string LocalizedText0568 => ResourceManager.GetString(StringTable.Get(30726), resourceCulture);

	internal static string LocalizedText0569 => ResourceManager.GetString(StringTable.Get(30740), resourceCulture);

	internal static string LocalizedText0570 => ResourceManager.GetString(StringTable.Get(30754), resourceCulture);

	internal static string LocalizedText0571 => ResourceManager.GetString(StringTable.Get(30768), resourceCulture);

	internal static string LocalizedText0572 => ResourceManager.GetString(StringTable.Get(30782), resourceCulture);

	internal static string LocalizedText0573 => ResourceManager.GetString(StringTable.Get(30796), resourceCulture);

	internal static string LocalizedText0574 => ResourceManager.GetString(StringTable.Get(30810), resourceCulture);

	internal static string LocalizedText0596 => ResourceManager.GetString(StringTable.Get(30824), resourceCulture);

	internal static string LocalizedText0597 => ResourceManager.GetString(StringTable.Get(30838), resourceCulture);

	internal static string LocalizedText0598 => ResourceManager.GetString(StringTable.Get(30852), resourceCulture);

	internal static string LocalizedText0599 => ResourceManager.GetString(StringTable.Get(30866), resourceCulture);

	internal static string LocalizedText0600 => ResourceManager.GetString(StringTable.Get(30880), resourceCulture);

	internal static string LocalizedText0601 => ResourceManager.GetString(StringTable.Get(30894), resourceCulture);

	internal static string LocalizedText0645 => ResourceManager.GetString(StringTable.Get(30908), resourceCulture);

	internal static string LocalizedText0646 => ResourceManager.GetString(StringTable.Get(30922), resourceCulture);

	internal static string LocalizedText0650 => ResourceManager.GetString(StringTable.Get(30936), resourceCulture);

	internal static string LocalizedText0651 => ResourceManager.GetString(StringTable.Get(30950), resourceCulture);

	internal static string LocalizedText0653 => ResourceManager.GetString(StringTable.Get(30964), resourceCulture);

	internal static string LocalizedText0677 => ResourceManager.GetString(StringTable.Get(30978), resourceCulture);

	internal static string LocalizedText0678 => ResourceManager.GetString(StringTable.Get(30992), resourceCulture);

	internal static string LocalizedText0679 => ResourceManager.GetString(StringTable.Get(31006), resourceCulture);

	internal static string LocalizedText0680 => ResourceManager.GetString(StringTable.Get(31020), resourceCulture);

	internal static string LocalizedText0681 => ResourceManager.GetString(StringTable.Get(31034), resourceCulture);

	internal static string LocalizedText0682 => ResourceManager.GetString(StringTable.Get(31048), resourceCulture);

	internal static string LocalizedText0683 => ResourceManager.GetString(StringTable.Get(31062), resourceCulture);

	internal static string LocalizedText0684 => ResourceManager.GetString(StringTable.Get(31076), resourceCulture);

	internal static string LocalizedText0685 => ResourceManager.GetString(StringTable.Get(31090), resourceCulture);

	internal static string LocalizedText0686 => ResourceManager.GetString(StringTable.Get(31104), resourceCulture);

	internal static string LocalizedText0687 => ResourceManager.GetString(StringTable.Get(31118), resourceCulture);

	internal static string LocalizedText0688 => ResourceManager.GetString(StringTable.Get(31132), resourceCulture);

	internal static string LocalizedText0689 => ResourceManager.GetString(StringTable.Get(31146), resourceCulture);

	internal static string LocalizedText0690 => ResourceManager.GetString(StringTable.Get(31160), resourceCulture);

	internal static string LocalizedText0691 => ResourceManager.GetString(StringTable.Get(31174), resourceCulture);

	internal static string LocalizedText0692 => ResourceManager.GetString(StringTable.Get(31188), resourceCulture);

	internal static string LocalizedText0693 => ResourceManager.GetString(StringTable.Get(31202), resourceCulture);

	internal static string LocalizedText0694 => ResourceManager.GetString(StringTable.Get(31216), resourceCulture);

	internal static string LocalizedText0695 => ResourceManager.GetString(StringTable.Get(31230), resourceCulture);

	internal static string LocalizedText0696 => ResourceManager.GetString(StringTable.Get(31244), resourceCulture);

	internal static string LocalizedText0697 => ResourceManager.GetString(StringTable.Get(31258), resourceCulture);

	internal static string LocalizedText0698 => ResourceManager.GetString(StringTable.Get(31272), resourceCulture);

	internal static string LocalizedText0699 => ResourceManager.GetString(StringTable.Get(31286), resourceCulture);

	internal static string LocalizedText0700 => ResourceManager.GetString(StringTable.Get(31300), resourceCulture);

	internal static string LocalizedText0701 => ResourceManager.GetString(StringTable.Get(31314), resourceCulture);

	internal static string LocalizedText0702 => ResourceManager.GetString(StringTable.Get(31328), resourceCulture);

	internal static string LocalizedText0703 => ResourceManager.GetString(StringTable.Get(31342), resourceCulture);

	internal static string LocalizedText0704 => ResourceManager.GetString(StringTable.Get(31356), resourceCulture);

	internal static string LocalizedText0705 => ResourceManager.GetString(StringTable.Get(31370), resourceCulture);

	internal static string LocalizedText0706 => ResourceManager.GetString(StringTable.Get(31384), resourceCulture);

	internal static string LocalizedText0707 => ResourceManager.GetString(StringTable.Get(31398), resourceCulture);

	internal static string LocalizedText0844 => ResourceManager.GetString(StringTable.Get(31412), resourceCulture);

	internal static string LocalizedText0845 => ResourceManager.GetString(StringTable.Get(31426), resourceCulture);

	internal static string LocalizedText0846 => ResourceManager.GetString(StringTable.Get(31440), resourceCulture);

	internal static string LocalizedText0849 => ResourceManager.GetString(StringTable.Get(31454), resourceCulture);

	internal static string LocalizedText0875 => ResourceManager.GetString(StringTable.Get(31468), resourceCulture);

	internal static string LocalizedText0876 => ResourceManager.GetString(StringTable.Get(31482), resourceCulture);

	internal static string LocalizedText0877 => ResourceManager.GetString(StringTable.Get(31496), resourceCulture);

	internal static string LocalizedText0878 => ResourceManager.GetString(StringTable.Get(31510), resourceCulture);

	internal static string LocalizedText0879 => ResourceManager.GetString(StringTable.Get(31524), resourceCulture);

	internal static string LocalizedText0886 => ResourceManager.GetString(StringTable.Get(31538), resourceCulture);

	internal static string LocalizedText0887 => ResourceManager.GetString(StringTable.Get(31552), resourceCulture);

	internal static string LocalizedText0911 => ResourceManager.GetString(StringTable.Get(31566), resourceCulture);

	internal static string LocalizedText0912 => ResourceManager.GetString(StringTable.Get(31580), resourceCulture);

	internal static string LocalizedText0913 => ResourceManager.GetString(StringTable.Get(31594), resourceCulture);

	internal static string LocalizedText0914 => ResourceManager.GetString(StringTable.Get(31608), resourceCulture);

	internal static string LocalizedText0915 => ResourceManager.GetString(StringTable.Get(31622), resourceCulture);

	internal static string LocalizedText0950 => ResourceManager.GetString(StringTable.Get(31636), resourceCulture);

	internal static string LocalizedText0951 => ResourceManager.GetString(StringTable.Get(31650), resourceCulture);

	internal static string LocalizedText0952 => ResourceManager.GetString(StringTable.Get(31664), resourceCulture);

	internal static string LocalizedText0953 => ResourceManager.GetString(StringTable.Get(31678), resourceCulture);

	internal static string LocalizedText0954 => ResourceManager.GetString(StringTable.Get(31692), resourceCulture);

	internal static string LocalizedText0955 => ResourceManager.GetString(StringTable.Get(31706), resourceCulture);

	internal static string LocalizedText0956 => ResourceManager.GetString(StringTable.Get(31720), resourceCulture);

	internal static string LocalizedText0957 => ResourceManager.GetString(StringTable.Get(31734), resourceCulture);

	internal static string LocalizedText0958 => ResourceManager.GetString(StringTable.Get(31748), resourceCulture);

	internal static string LocalizedText0959 => ResourceManager.GetString(StringTable.Get(31762), resourceCulture);

	internal static string LocalizedText0960 => ResourceManager.GetString(StringTable.Get(31776), resourceCulture);

	internal static string LocalizedText0961 => ResourceManager.GetString(StringTable.Get(31790), resourceCulture);

	internal static string LocalizedText0962 => ResourceManager.GetString(StringTable.Get(31804), resourceCulture);

	internal static string LocalizedText0963 => ResourceManager.GetString(StringTable.Get(31818), resourceCulture);

	internal static string LocalizedText1001 => ResourceManager.GetString(StringTable.Get(31832), resourceCulture);

	internal static string LocalizedText1002 => ResourceManager.GetString(StringTable.Get(31846), resourceCulture);

	internal static string LocalizedText1003 => ResourceManager.GetString(StringTable.Get(31860), resourceCulture);

	internal static string LocalizedText1004 => ResourceManager.GetString(StringTable.Get(31874), resourceCulture);

	internal static string LocalizedText1006 => ResourceManager.GetString(StringTable.Get(31888), resourceCulture);

	internal static string LocalizedText1007 => ResourceManager.GetString(StringTable.Get(31902), resourceCulture);

	internal static string LocalizedText1019 => ResourceManager.GetString(StringTable.Get(31916), resourceCulture);

	internal static string LocalizedText1020 => ResourceManager.GetString(StringTable.Get(31930), resourceCulture);

	internal static string LocalizedText1021 => ResourceManager.GetString(StringTable.Get(31944), resourceCulture);

	internal static string LocalizedText1022 => ResourceManager.GetString(StringTable.Get(31958), resourceCulture);

	internal static string LocalizedText1023 => ResourceManager.GetString(StringTable.Get(31972), resourceCulture);

	internal static string LocalizedText1024 => ResourceManager.GetString(StringTable.Get(31986), resourceCulture);

	internal static string LocalizedText1025 => ResourceManager.GetString(StringTable.Get(32000), resourceCulture);

	internal static string LocalizedText1030 => ResourceManager.GetString(StringTable.Get(32014), resourceCulture);

	internal static string LocalizedText1031 => ResourceManager.GetString(StringTable.Get(32028), resourceCulture);

	internal static string LocalizedText1032 => ResourceManager.GetString(StringTable.Get(32042), resourceCulture);

	internal static string LocalizedText1033 => ResourceManager.GetString(StringTable.Get(32056), resourceCulture);

	internal static string LocalizedText1034 => ResourceManager.GetString(StringTable.Get(32070), resourceCulture);

	internal static string LocalizedText1040 => ResourceManager.GetString(StringTable.Get(32084), resourceCulture);

	internal static string LocalizedText1041 => ResourceManager.GetString(StringTable.Get(32098), resourceCulture);

	internal static string LocalizedText1042 => ResourceManager.GetString(StringTable.Get(32112), resourceCulture);

	internal static string LocalizedText1043 => ResourceManager.GetString(StringTable.Get(32126), resourceCulture);

	internal static string LocalizedText1044 => ResourceManager.GetString(StringTable.Get(32140), resourceCulture);

	internal static string LocalizedText1045 => ResourceManager.GetString(StringTable.Get(32154), resourceCulture);

	internal static Bitmap splash => (Bitmap)ResourceManager.GetObject(StringTable.Get(32168), resourceCulture);

	internal Resources()
	{
	}
}
}
