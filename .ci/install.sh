#!/usr/bin/env bash
# Installs what a fresh Debian machine needs to build, test and run the game.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq libsdl2-2.0-0 libopenal-dev libfreeimage-dev ffmpeg fonts-dejavu-core xvfb xauth xdotool imagemagick >/dev/null
ln -sf /usr/bin/ffmpeg /usr/local/bin/mgcb-ffmpeg
ln -sf /usr/bin/ffprobe /usr/local/bin/mgcb-ffprobe
